/*
 * Converts quest, NPC, reward and system response messages to and from the protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader, as private static overloads on a partial
 * TypeModel. Each Write overload emits its fields in ascending field-number order. Each Read
 * overload loops over incoming field headers, switches on the field number and creates the target
 * object the first time it needs one. Nested messages and list elements are framed with
 * StartSubItem/EndSubItem tokens and handed to the Write or Read overload for their own type, so
 * both directions recurse through the message tree. For any type, the field numbers and wire types
 * used by Write and by Read must match, or written data will be misread.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Encodes a MonsterCounterMessage as field 1 Name (string), field 2 Counter and field 3 Max
    /// (both varint int32). Name is omitted when null, but Counter and Max are always written.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage message, ProtoWriter writer)
    {
        // Only the exact declared type is accepted, because a derived instance could carry data
        // these field numbers cannot describe. Passing a subclass throws through
        // ThrowUnexpectedSubtype before any bytes are written.
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage), ((object)message).GetType());
        }
        var obj_Name = message.Name;
        // A null Name writes nothing at all, so on read the property keeps whatever the freshly
        // constructed object holds rather than being set to an empty string.
        if(obj_Name != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(obj_Name, writer);
        }
        // Counter is written even when it is zero. For example, Counter = 0 and Max = 5 produce
        // the bytes 0x10 0x00 0x18 0x05, since the header is (field << 3) | 0 for varint. A
        // negative value such as -1 is sign-extended by standard protobuf int32 encoding and takes
        // ten bytes.
        var obj_Counter = message.Counter;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_Counter, writer);
        var obj_Max = message.Max;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_Max, writer);
    }
    /// <summary>
    /// Decodes a MonsterCounterMessage. When message is null, a new instance is created; otherwise
    /// the incoming fields are merged into the existing object. The loop stops when ReadFieldHeader
    /// returns 0, which marks the end of the current sub-item or stream.
    /// </summary>
    private static Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage Read(Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage message, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // The object is created lazily inside each case so that the instance exists
                    // before its first field is assigned. The same guard is repeated in every
                    // branch and again after the loop.
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage();
                        // Registers the new object with the reader right after creation, before
                        // any fields are filled. This order matches what the reader expects for
                        // objects it tracks while decoding.
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    // A null string result leaves the existing Name untouched, so a merge into a
                    // pre-filled object does not clear it.
                    if((x != null))
                    {
                        message.Name = x;
                    }
                    break;
                }
                case 2:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    // If field 2 appears more than once in the input, each occurrence overwrites
                    // the previous one, so the last value wins.
                    message.Counter = x;
                    break;
                }
                case 3:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    message.Max = x;
                    break;
                }
                default:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    // Unknown field numbers are skipped according to their wire type rather than
                    // rejected, so data carrying extra fields still decodes.
                    reader.SkipField();
                    break;
                }
            }
        }
        // An input with no fields at all still yields a fresh default instance instead of null, so
        // callers never receive null from this method.
        if(((object)message == null))
        {
            var obj = new Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage();
            ProtoReader.NoteObject(obj, reader);
            message = obj;
        }
        return message;
    }
    /// <summary>
    /// Encodes the Faces list as repeated field 1. Each NpcFaceMessage becomes its own
    /// length-delimited entry, and a null list writes nothing.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage message, ProtoWriter writer)
    {
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage), ((object)message).GetType());
        }
        var obj_Faces = message.Faces;
        if(obj_Faces != null)
        {
            // The cast assumes Faces holds a List of NpcFaceMessage, so that its struct enumerator
            // can be used directly.
            var obj_FacesValues = ((List<Transport.Messages.Responses.Quest.Faces.NpcFaceMessage>)obj_Faces);
            var enumerator = obj_FacesValues.GetEnumerator();
            while(enumerator.MoveNext())
            {
                // The header is repeated for every element, which is the unpacked repeated layout.
                // Three faces produce three separate field-1 entries.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested Write so the writer can emit the
                // element's length prefix around its encoded bytes. The token from StartSubItem
                // must be passed to the matching EndSubItem.
                var token_Faces = ProtoWriter.StartSubItem((Transport.Messages.Responses.Quest.Faces.NpcFaceMessage)enumerator.Current, writer);
                Write((Transport.Messages.Responses.Quest.Faces.NpcFaceMessage)enumerator.Current, writer);
                ProtoWriter.EndSubItem(token_Faces, writer);
            }
        }
    }
    /// <summary>
    /// Decodes an NpcFacesResponseMessage and appends each incoming field-1 entry to Faces,
    /// creating the list only if it does not exist yet.
    /// </summary>
    private static Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage Read(Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage message, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    // y keeps the original list reference so that, after reading, the code can
                    // tell whether a new list was allocated and needs to be assigned back.
                    var x = message.Faces;
                    List<Transport.Messages.Responses.Quest.Faces.NpcFaceMessage> y = x;
                    if(x == null)
                    {
                        x = new List<Transport.Messages.Responses.Quest.Faces.NpcFaceMessage>();
                    }
                    // The first header of the run has already been consumed by the outer loop, so
                    // the do-while reads at least one element before it checks for more.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token_Faces = ProtoReader.StartSubItem(reader);
                        // Passing null makes the element Read create a fresh NpcFaceMessage for
                        // every entry instead of merging entries into one object.
                        var x2 = Read((Transport.Messages.Responses.Quest.Faces.NpcFaceMessage)null, reader);
                        ProtoReader.EndSubItem(token_Faces, reader);
                        x.Add(x2);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    // The list is assigned back only when it was newly created. If Faces already
                    // existed, the items were appended in place, y equals x, and the property is
                    // not reassigned. When field-1 entries are interleaved with other fields,
                    // later runs land in this case again and keep appending to the same list.
                    y = ((y == x) ? null : x);
                    if(y != null)
                    {
                        message.Faces = y;
                    }
                    break;
                }
                default:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if(((object)message == null))
        {
            var obj = new Transport.Messages.Responses.Quest.Faces.NpcFacesResponseMessage();
            ProtoReader.NoteObject(obj, reader);
            message = obj;
        }
        return message;
    }
    /// <summary>
    /// Encodes an NpcFaceMessage. QuestId, Status and Level are always written as varints, Image
    /// only when it is non-null, and NpcId and Sid only when they have a value.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Quest.Faces.NpcFaceMessage message, ProtoWriter writer)
    {
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.Quest.Faces.NpcFaceMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Faces.NpcFaceMessage), ((object)message).GetType());
        }
        var obj_QuestId = message.QuestId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_QuestId, writer);
        var obj_Image = message.Image;
        if(obj_Image != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(obj_Image, writer);
        }
        var obj_Status = message.Status;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_Status, writer);
        var obj_Level = message.Level;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_Level, writer);
        var obj_NpcId = message.NpcId;
        if(obj_NpcId != null)
        {
            // GetValueOrDefault is safe here because the null check above guarantees a value. A
            // null NpcId emits no field 5, while NpcId = 0 emits header 0x28 followed by 0x00, so
            // the two cases stay distinguishable on the wire.
            int nullable = obj_NpcId.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullable, writer);
        }
        var obj_Sid = message.Sid;
        if(obj_Sid != null)
        {
            int nullable = obj_Sid.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullable, writer);
        }
    }
    /// <summary>
    /// Decodes an NpcFaceMessage field by field. Later occurrences of the same scalar field
    /// overwrite earlier ones.
    /// </summary>
    private static Transport.Messages.Responses.Quest.Faces.NpcFaceMessage Read(Transport.Messages.Responses.Quest.Faces.NpcFaceMessage message, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    message.QuestId = x;
                    break;
                }
                case 2:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Image = x;
                    }
                    break;
                }
                case 3:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    message.Status = x;
                    break;
                }
                case 4:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    message.Level = x;
                    break;
                }
                case 5:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    // Any field 5 that is present becomes a non-null int?, including 0, so a
                    // written 0 reads back as 0 and not as null. Absence of the field leaves NpcId
                    // as the constructor left it.
                    int? y = new int?(reader.ReadInt32());
                    message.NpcId = y;
                    break;
                }
                case 6:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    // Sid follows the same presence rule as NpcId: the field is set only when
                    // field 6 appears in the input.
                    int? y = new int?(reader.ReadInt32());
                    message.Sid = y;
                    break;
                }
                default:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if(((object)message == null))
        {
            var obj = new Transport.Messages.Responses.Quest.Faces.NpcFaceMessage();
            ProtoReader.NoteObject(obj, reader);
            message = obj;
        }
        return message;
    }
    /// <summary>
    /// Encodes an NpcInfoResponseMessage. NpcId is always written as field 1, and the three string
    /// fields 2 to 4 are each written only when they are non-null.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Quest.NpcInfoResponseMessage message, ProtoWriter writer)
    {
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.Quest.NpcInfoResponseMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.NpcInfoResponseMessage), ((object)message).GetType());
        }
        var obj_NpcId = message.NpcId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_NpcId, writer);
        var obj_Name = message.Name;
        if(obj_Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(obj_Name, writer);
        }
        var obj_Avatar = message.Avatar;
        if(obj_Avatar != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(obj_Avatar, writer);
        }
        var obj_Description = message.Description;
        if(obj_Description != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(obj_Description, writer);
        }
    }
    /// <summary>
    /// Decodes an NpcInfoResponseMessage, merging into the given instance or a new one. Missing
    /// string fields keep their prior values.
    /// </summary>
    private static Transport.Messages.Responses.Quest.NpcInfoResponseMessage Read(Transport.Messages.Responses.Quest.NpcInfoResponseMessage message, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.NpcInfoResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    message.NpcId = x;
                    break;
                }
                case 2:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.NpcInfoResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Name = x;
                    }
                    break;
                }
                case 3:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.NpcInfoResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Avatar = x;
                    }
                    break;
                }
                case 4:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.NpcInfoResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Description = x;
                    }
                    break;
                }
                default:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.NpcInfoResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if(((object)message == null))
        {
            var obj = new Transport.Messages.Responses.Quest.NpcInfoResponseMessage();
            ProtoReader.NoteObject(obj, reader);
            message = obj;
        }
        return message;
    }
    /// <summary>
    /// Encodes a QuestRewardResponseMessage. It writes optional QuestId, Name and always-present
    /// Experience as scalars, then Cash as a nested message in field 4 and the Items list as
    /// repeated field 5.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage message, ProtoWriter writer)
    {
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage), ((object)message).GetType());
        }
        var obj_QuestId = message.QuestId;
        // QuestId is nullable, so field 1 is emitted only when it has a value. A missing QuestId
        // and a QuestId of 0 therefore produce different output.
        if(obj_QuestId != null)
        {
            int nullable = obj_QuestId.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullable, writer);
        }
        var obj_Name = message.Name;
        if(obj_Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(obj_Name, writer);
        }
        var obj_Experience = message.Experience;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_Experience, writer);
        var obj_Cash = message.Cash;
        // A null Cash is omitted entirely. Otherwise it is written as one length-delimited
        // sub-message through the UserCashMessage Write overload, bracketed by the sub-item token.
        if(obj_Cash != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            var token_Cash = ProtoWriter.StartSubItem(obj_Cash, writer);
            Write(obj_Cash, writer);
            ProtoWriter.EndSubItem(token_Cash, writer);
        }
        var obj_Items = message.Items;
        if(obj_Items != null)
        {
            // Each Items element is written under its own field-5 header and framed as a sub-item,
            // the same unpacked layout used for Faces.
            var obj_ItemsValues = ((List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>)obj_Items);
            var enumerator = obj_ItemsValues.GetEnumerator();
            while(enumerator.MoveNext())
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                var token_Items = ProtoWriter.StartSubItem((Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)enumerator.Current, writer);
                Write((Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)enumerator.Current, writer);
                ProtoWriter.EndSubItem(token_Items, writer);
            }
        }
    }
    /// <summary>
    /// Decodes a QuestRewardResponseMessage. Scalars overwrite, Cash is merged into any existing
    /// Cash object, and Items entries are appended to the existing list.
    /// </summary>
    private static Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage Read(Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage message, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    // Presence of field 1 always yields a non-null QuestId, even when the encoded
                    // value is 0.
                    int? x = new int?(reader.ReadInt32());
                    message.QuestId = x;
                    break;
                }
                case 2:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Name = x;
                    }
                    break;
                }
                case 3:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    message.Experience = x;
                    break;
                }
                case 4:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    // The current Cash, possibly null, is passed into the nested Read, so repeated
                    // field-4 entries merge into one UserCashMessage instead of replacing it. When
                    // Cash was null, the nested Read creates a new instance.
                    var x = message.Cash;
                    var token_Cash = ProtoReader.StartSubItem(reader);
                    var y = Read((Transport.Messages.Common.User.UserCashMessage)x, reader);
                    ProtoReader.EndSubItem(token_Cash, reader);
                    var x2 = y;
                    // The nested Read result is assigned only when it is non-null. Reassigning the
                    // same merged instance is harmless.
                    if((x2 != null))
                    {
                        message.Cash = x2;
                    }
                    break;
                }
                case 5:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = message.Items;
                    // z records the list present before reading. The same reference comparison as
                    // for Faces decides whether a newly created list must be stored back into
                    // Items.
                    List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage> z = x;
                    if(x == null)
                    {
                        x = new List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token_Items = ProtoReader.StartSubItem(reader);
                        // A null seed makes each DialogDescriptionItemMessage entry a separate new
                        // object appended to Items.
                        var x3 = Read((Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)null, reader);
                        ProtoReader.EndSubItem(token_Items, reader);
                        x.Add(x3);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                    z = ((z == x) ? null : x);
                    if(z != null)
                    {
                        message.Items = z;
                    }
                    break;
                }
                default:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if(((object)message == null))
        {
            var obj = new Transport.Messages.Responses.Quest.Reward.QuestRewardResponseMessage();
            ProtoReader.NoteObject(obj, reader);
            message = obj;
        }
        return message;
    }
    /// <summary>
    /// Encodes a ShowMessageBoxMessage. MessageBoxType is always written as a varint in field 1,
    /// and Caption and Message are written as strings in fields 2 and 3 only when they are
    /// non-null.
    /// </summary>
    private static void Write(Transport.Messages.Responses.System.ShowMessageBoxMessage message, ProtoWriter writer)
    {
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.System.ShowMessageBoxMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.System.ShowMessageBoxMessage), ((object)message).GetType());
        }
        var obj_MessageBoxType = message.MessageBoxType;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_MessageBoxType, writer);
        var obj_Caption = message.Caption;
        if(obj_Caption != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(obj_Caption, writer);
        }
        var obj_Message = message.Message;
        if(obj_Message != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(obj_Message, writer);
        }
    }
    /// <summary>
    /// Decodes a ShowMessageBoxMessage. A missing field keeps the value the target object already
    /// has, and unknown fields are skipped.
    /// </summary>
    private static Transport.Messages.Responses.System.ShowMessageBoxMessage Read(Transport.Messages.Responses.System.ShowMessageBoxMessage message, ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.System.ShowMessageBoxMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    int x = reader.ReadInt32();
                    // MessageBoxType is read as a raw int32 with no range check, so any value
                    // present on the wire is stored as it is.
                    message.MessageBoxType = x;
                    break;
                }
                case 2:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.System.ShowMessageBoxMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Caption = x;
                    }
                    break;
                }
                case 3:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.System.ShowMessageBoxMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    var x = reader.ReadString();
                    if((x != null))
                    {
                        message.Message = x;
                    }
                    break;
                }
                default:
                {
                    if(((object)message == null))
                    {
                        var obj = new Transport.Messages.Responses.System.ShowMessageBoxMessage();
                        ProtoReader.NoteObject(obj, reader);
                        message = obj;
                    }
                    reader.SkipField();
                    break;
                }
            }
        }
        if(((object)message == null))
        {
            var obj = new Transport.Messages.Responses.System.ShowMessageBoxMessage();
            ProtoReader.NoteObject(obj, reader);
            message = obj;
        }
        return message;
    }
    /// <summary>
    /// Encodes a SystemPriceResponseMessage. Key is always written, and the optional price fields
    /// follow only when they have a value: Talls, Gold and Warrior as 32-bit floats, and Relict,
    /// Trophy and Crystal as varint ints.
    /// </summary>
    private static void Write(Transport.Messages.Responses.System.SystemPriceResponseMessage message, ProtoWriter writer)
    {
        if(((object)message.GetType() != (object)typeof(Transport.Messages.Responses.System.SystemPriceResponseMessage)))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.System.SystemPriceResponseMessage), ((object)message).GetType());
        }
        var obj_Key = message.Key;
        // Key is written even when it is 0, so a reader always sees field 1 from this encoder.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj_Key, writer);
        var obj_Talls = message.Talls;
        if(obj_Talls != null)
        {
            float nullable = obj_Talls.GetValueOrDefault();
            // Float fields use the Fixed32 wire type and take exactly four bytes after the header.
            // For example, the header for field 2 is (2 << 3) | 5 = 21 (0x15), followed by the
            // little-endian IEEE 754 single.
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(nullable, writer);
        }
        var obj_Gold = message.Gold;
        if(obj_Gold != null)
        {
            float nullable = obj_Gold.GetValueOrDefault();
            // Gold follows the Talls rule: omitted when null, and written as a four-byte single
            // under field 3 when present, so null and 0.0f stay distinct.
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(nullable, writer);
        }
        var obj_Warrior = message.Warrior;
        if(obj_Warrior != null)
        {
            float nullable = obj_Warrior.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(nullable, writer);
        }
        var obj_Relict = message.Relict;
        if(obj_Relict != null)
        {
            int nullable = obj_Relict.GetValueOrDefault();
            // The integer price fields switch back to the Variant wire type. A reader must decode
            // fields 5 to 7 as varints and fields 2 to 4 as fixed 32-bit values, or the stream
            // will misalign.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullable, writer);
        }
        var obj_Trophy = message.Trophy;
        if(obj_Trophy != null)
        {
            int nullable = obj_Trophy.GetValueOrDefault();
            // Trophy is written under field 6 only when it has a value, following the same rule as
            // Relict.
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullable, writer);
        }
        var obj_Crystal = message.Crystal;
        if(obj_Crystal != null)
        {
            int nullable = obj_Crystal.GetValueOrDefault();
            // Crystal is the last field and uses field number 7. The writer adds nothing after it,
            // so the message ends here.
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullable, writer);
        }
    }
}
