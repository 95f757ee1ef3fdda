/*
 * Converts game transport messages to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with static Write and Read overloads chosen by the static type of
 * the message argument. Write emits each member as a field header (field number plus wire type)
 * followed by its value; null strings and null nullable members are left out. Nested messages and
 * list items are framed as length-delimited sub-items through paired StartSubItem/EndSubItem
 * calls, and the body goes to the matching Write overload. Read loops over field headers, creates
 * the target object lazily on the first field, dispatches on field number and skips unknown
 * numbers. Repeated fields are read by consuming consecutive headers with the same number and
 * appending to the existing list.
 */
#pragma warning disable CS1591, CS0612, CS3021
#region Designer generated code

using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf;

namespace PBSerializator;
public sealed partial class PBSerializator : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes fields 1 and 2 in ascending order. obj must be non-null because GetType is called on
    /// it before anything else.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.User.RepartitionRequestMessage obj, ProtoWriter writer) {
        var actual = obj.GetType();
        // Only the exact declared type is accepted. A subclass instance throws here because this
        // method writes only the base type's fields, and the subclass's extra data would otherwise
        // be silently lost.
        if(actual != typeof(global::Transport.Messages.Requests.User.RepartitionRequestMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.User.RepartitionRequestMessage), actual);
        // Gold is a plain bool and is always written, even when false, as a varint 0 or 1 under
        // field 1.
        var field1 = obj.Gold;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(field1, writer);
        var field2 = obj.Race;
        // Race is a nullable int. When it is null, field 2 is omitted entirely, so the reader
        // never sets Race and it keeps its default on a freshly created object.
        if(field2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // GetValueOrDefault is reached only after the null check, so it always returns the
            // real value here.
            ProtoWriter.WriteInt32(field2.GetValueOrDefault(), writer);
        }
    }
    /// <summary>
    /// If obj is passed in non-null, incoming fields overwrite its members, which is a merge. If it
    /// is null, a new instance is created on demand.
    /// </summary>
    private static global::Transport.Messages.Requests.User.RepartitionRequestMessage Read(global::Transport.Messages.Requests.User.RepartitionRequestMessage obj, ProtoReader reader) {
        int tag;
        // ReadFieldHeader returns 0 when the current message or sub-item is exhausted, which ends
        // the loop. Each positive tag is one field to dispatch.
        while((tag = reader.ReadFieldHeader()) > 0) switch(tag) {
                // The instance is created only when the first field arrives, and NoteObject
                // registers the new instance with the reader. Each case repeats this so that any
                // field order works.
                case 1: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Requests.User.RepartitionRequestMessage(), reader); }
                    var field1 = reader.ReadBoolean();
                    obj.Gold = field1;
                    break;
                case 2: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Requests.User.RepartitionRequestMessage(), reader); }
                    var field2 = reader.ReadInt32();
                    // The int read from the wire is implicitly converted to the nullable Race, so
                    // a present field 2 always yields a non-null value, even 0.
                    obj.Race = field2;
                    break;
                default:
                {
                    if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Requests.User.RepartitionRequestMessage(), reader); }
                    // Unknown field numbers are skipped rather than rejected, so a message
                    // carrying fields this type does not define still parses. The known fields are
                    // kept.
                    reader.SkipField();
                } break;
            }
        // A message with no fields at all still produces a fresh instance, so Read never returns
        // null.
        if(obj == null) ProtoReader.NoteObject(obj = new global::Transport.Messages.Requests.User.RepartitionRequestMessage(), reader);
        return obj;
    }
    /// <summary>
    /// Writes CanCreateNewCharacters as field 1, then each entry of Items as its own field 2
    /// record, which is repeated rather than packed.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage), actual);
        // The bool is unconditionally written. A receiver therefore sees field 1 even when the
        // value is false.
        var field1 = obj.CanCreateNewCharacters;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(field1, writer);
        var field2 = obj.Items;
        // A null Items writes nothing for field 2. An empty list also writes nothing, so on
        // reading both come back as a null Items on a new object.
        if(field2 != null) {
            // The loop iterates the value as a concrete List of
            // AvailableCharactersResponseMessageItem. Each element is emitted as a separate
            // length-delimited record.
            var list = field2 as System.Collections.Generic.List<global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem>;
            foreach(var item in list) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // StartSubItem returns a token that EndSubItem must receive after the nested
                // Write. Together they produce the length prefix that lets the reader bound the
                // nested message.
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads field 1 as a bool and gathers every field 2 record into Items by reading each record
    /// with the item's Read overload.
    /// </summary>
    private static global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage Read(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage obj, ProtoReader reader) {
        int tag;
        while((tag = reader.ReadFieldHeader()) > 0) switch(tag) {
                case 1: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage(), reader); }
                    var field1 = reader.ReadBoolean();
                    obj.CanCreateNewCharacters = field1;
                    break;
                case 2: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage(), reader); }
                    // If the object already holds an Items list, the new entries are appended to
                    // it. A list is created only when none exists.
                    var field2 = obj.Items;
                    var oldVal2 = field2;
                    if(field2 == null) field2 = new System.Collections.Generic.List<global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem>();
                    var list = field2 as System.Collections.Generic.List<global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem>;
                    // The current field number is saved so that the do-while can keep pulling
                    // adjacent records for the same repeated field without going back through the
                    // outer switch.
                    int fNum = reader.FieldNumber;
                    do {
                        global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem subItem;
                        // Each element is a length-delimited sub-item. The token limits the nested
                        // Read to that element's bytes, so its field-header loop stops at the
                        // element's end.
                        var token = ProtoReader.StartSubItem(reader);
                        // The null cast selects the item overload and makes it build a fresh
                        // element, instead of merging into an existing one.
                        subItem = Read((global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(subItem);
                    } while(reader.TryReadFieldHeader(fNum));
                    // The property is assigned only when a new list was created here. When an
                    // existing list is appended to in place, the setter call is skipped.
                    if(!object.ReferenceEquals(oldVal2, field2)) obj.Items = field2;
                    break;
                default:
                {
                    if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage(), reader); }
                    reader.SkipField();
                } break;
            }
        if(obj == null) ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage(), reader);
        return obj;
    }
    /// <summary>
    /// Writes seven fields in order 1 to 7. For example, an item with UserId 5, Level 1 and all
    /// other members null produces only fields 1 and 4.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem), actual);
        // UserId and Level are non-nullable ints and are always written. A value of 0 still costs
        // a header and one varint byte.
        var field1 = obj.UserId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field1, writer);
        var field2 = obj.Login;
        // Login and Avatar are strings sent length-delimited, and only when non-null. An empty
        // string is still written.
        if(field2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(field2, writer);
        }
        var field3 = obj.Avatar;
        if(field3 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(field3, writer);
        }
        var field4 = obj.Level;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field4, writer);
        var field5 = obj.ClassId;
        // ClassId, LastEnterTime and Banned are nullable. Each one is omitted when null, which
        // lets the reader distinguish "absent" from a zero or false value.
        if(field5 != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field5.GetValueOrDefault(), writer);
        }
        var field6 = obj.LastEnterTime;
        if(field6 != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            // LastEnterTime is written as a 64-bit varint, and Read uses ReadInt64 for field 6 to
            // match.
            ProtoWriter.WriteInt64(field6.GetValueOrDefault(), writer);
        }
        var field7 = obj.Banned;
        if(field7 != null) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(field7.GetValueOrDefault(), writer);
        }
    }
    /// <summary>
    /// Mirrors the item Write field by field. Field numbers and reader calls must stay aligned with
    /// it, or values are read with the wrong width or type.
    /// </summary>
    private static global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem Read(global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem obj, ProtoReader reader) {
        int tag;
        while((tag = reader.ReadFieldHeader()) > 0) switch(tag) {
                case 1: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    var field1 = reader.ReadInt32();
                    obj.UserId = field1;
                    break;
                case 2: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    var field2 = reader.ReadString();
                    // Only a non-null string result replaces Login, so the current value is
                    // otherwise left as is.
                    if(field2 != null) obj.Login = field2;
                    break;
                case 3: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    var field3 = reader.ReadString();
                    if(field3 != null) obj.Avatar = field3;
                    break;
                case 4: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    var field4 = reader.ReadInt32();
                    obj.Level = field4;
                    break;
                case 5: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    var field5 = reader.ReadInt32();
                    // Assigning the int to the nullable ClassId marks it as present. When field 5
                    // does not arrive, ClassId keeps its prior value.
                    obj.ClassId = field5;
                    break;
                case 6: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    // The value is read as 64 bits because the writer used WriteInt64. Reading it
                    // as Int32 would not match that encoding.
                    var field6 = reader.ReadInt64();
                    obj.LastEnterTime = field6;
                    break;
                case 7: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    var field7 = reader.ReadBoolean();
                    // When field 7 is present, Banned becomes non-null, even when the value is
                    // false.
                    obj.Banned = field7;
                    break;
                default:
                {
                    if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader); }
                    reader.SkipField();
                } break;
            }
        if(obj == null) ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessageItem(), reader);
        return obj;
    }

    /// <summary>
    /// Writes eight fields in order. Text, Sender, Time and Receiver are optional strings, SenderId
    /// and Type are always written, ReceiverId is an optional int, and Urls is a repeated
    /// sub-message under field 8.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Chat.ChatResponseMessage obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Transport.Messages.Responses.Chat.ChatResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Chat.ChatResponseMessage), actual);
        var field1 = obj.Text;
        if(field1 != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(field1, writer);
        }
        var field2 = obj.SenderId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field2, writer);
        var field3 = obj.Sender;
        if(field3 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(field3, writer);
        }
        var field4 = obj.Type;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field4, writer);
        // Time is carried as a string on the wire, not as a number, and is written only when
        // non-null.
        var field5 = obj.Time;
        if(field5 != null) {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(field5, writer);
        }
        var field6 = obj.ReceiverId;
        if(field6 != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field6.GetValueOrDefault(), writer);
        }
        var field7 = obj.Receiver;
        if(field7 != null) {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(field7, writer);
        }
        var field8 = obj.Urls;
        if(field8 != null) {
            // Each URL substitution is written as its own field 8 length-delimited record, using
            // the same pattern as the character list. An empty or null Urls list writes nothing.
            var list = field8 as System.Collections.Generic.List<global::Transport.Messages.Responses.Chat.URLSubstituteMessage>;
            foreach(var item in list) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads fields 1 to 7 as scalars and strings, and collects field 8 records into Urls.
    /// Unrecognised fields are skipped.
    /// </summary>
    private static global::Transport.Messages.Responses.Chat.ChatResponseMessage Read(global::Transport.Messages.Responses.Chat.ChatResponseMessage obj, ProtoReader reader) {
        int tag;
        while((tag = reader.ReadFieldHeader()) > 0) switch(tag) {
                case 1: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field1 = reader.ReadString();
                    if(field1 != null) obj.Text = field1;
                    break;
                case 2: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field2 = reader.ReadInt32();
                    obj.SenderId = field2;
                    break;
                case 3: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field3 = reader.ReadString();
                    if(field3 != null) obj.Sender = field3;
                    break;
                case 4: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field4 = reader.ReadInt32();
                    obj.Type = field4;
                    break;
                case 5: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field5 = reader.ReadString();
                    if(field5 != null) obj.Time = field5;
                    break;
                case 6: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field6 = reader.ReadInt32();
                    // Assigning the int makes ReceiverId non-null. A missing field 6 leaves it
                    // untouched, which is null on a fresh object.
                    obj.ReceiverId = field6;
                    break;
                case 7: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    var field7 = reader.ReadString();
                    if(field7 != null) obj.Receiver = field7;
                    break;
                case 8: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    // Urls uses the same append-or-create steps as Items. The existing list is
                    // reused, and the property is set only when a new list is made.
                    var field8 = obj.Urls;
                    var oldVal8 = field8;
                    if(field8 == null) field8 = new System.Collections.Generic.List<global::Transport.Messages.Responses.Chat.URLSubstituteMessage>();
                    var list = field8 as System.Collections.Generic.List<global::Transport.Messages.Responses.Chat.URLSubstituteMessage>;
                    int fNum = reader.FieldNumber;
                    do {
                        global::Transport.Messages.Responses.Chat.URLSubstituteMessage subItem;
                        var token = ProtoReader.StartSubItem(reader);
                        // Each URL entry is read into a fresh instance through the
                        // URLSubstituteMessage overload, bounded by its sub-item token.
                        subItem = Read((global::Transport.Messages.Responses.Chat.URLSubstituteMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(subItem);
                    } while(reader.TryReadFieldHeader(fNum));
                    if(!object.ReferenceEquals(oldVal8, field8)) obj.Urls = field8;
                    break;
                default:
                {
                    if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader); }
                    reader.SkipField();
                } break;
            }
        if(obj == null) ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.ChatResponseMessage(), reader);
        return obj;
    }
    /// <summary>
    /// Writes StartIndex and Length unconditionally and Url only when non-null. For example,
    /// StartIndex 0 and Length 0 still produce two headers with zero values.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Chat.URLSubstituteMessage obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Transport.Messages.Responses.Chat.URLSubstituteMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Chat.URLSubstituteMessage), actual);
        var field1 = obj.StartIndex;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field1, writer);
        var field2 = obj.Length;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field2, writer);
        var field3 = obj.Url;
        if(field3 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            ProtoWriter.WriteString(field3, writer);
        }
    }
    /// <summary>
    /// Reads the three fields of one URL substitution. Within a Urls list it is called with null
    /// and runs inside the sub-item bounds set by the caller.
    /// </summary>
    private static global::Transport.Messages.Responses.Chat.URLSubstituteMessage Read(global::Transport.Messages.Responses.Chat.URLSubstituteMessage obj, ProtoReader reader) {
        int tag;
        while((tag = reader.ReadFieldHeader()) > 0) switch(tag) {
                case 1: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.URLSubstituteMessage(), reader); }
                    var field1 = reader.ReadInt32();
                    obj.StartIndex = field1;
                    break;
                case 2: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.URLSubstituteMessage(), reader); }
                    var field2 = reader.ReadInt32();
                    obj.Length = field2;
                    break;
                case 3: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.URLSubstituteMessage(), reader); }
                    var field3 = reader.ReadString();
                    if(field3 != null) obj.Url = field3;
                    break;
                default:
                {
                    if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.URLSubstituteMessage(), reader); }
                    reader.SkipField();
                } break;
            }
        if(obj == null) ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.URLSubstituteMessage(), reader);
        return obj;
    }

    /// <summary>
    /// Writes UserId and Type as always-present varints, followed by UserInfo as a single nested
    /// message under field 3.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage), actual);
        var field1 = obj.UserId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field1, writer);
        var field2 = obj.Type;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field2, writer);
        var field3 = obj.UserInfo;
        // UserInfo is written as one length-delimited sub-item only when it is non-null. Its body
        // goes to the Write overload for its type.
        if(field3 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(field3, writer);
            Write(field3, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads a gamers update. Field 3 merges into the object's current UserInfo instead of always
    /// replacing it.
    /// </summary>
    private static global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage Read(global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage obj, ProtoReader reader) {
        int tag;
        while((tag = reader.ReadFieldHeader()) > 0) switch(tag) {
                case 1: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage(), reader); }
                    var field1 = reader.ReadInt32();
                    obj.UserId = field1;
                    break;
                case 2: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage(), reader); }
                    var field2 = reader.ReadInt32();
                    obj.Type = field2;
                    break;
                case 3: if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage(), reader); }
                    // The existing UserInfo, possibly null, is handed to Read. If several field 3
                    // records arrive, each one merges into the same object, so later records
                    // override only the members they carry.
                    var oldVal3 = obj.UserInfo;
                    var token = ProtoReader.StartSubItem(reader);
                    var newVal3 = Read(oldVal3, reader);
                    ProtoReader.EndSubItem(token, reader);
                    var field3 = newVal3;
                    // The result of the nested Read is stored back. This covers the case where
                    // oldVal3 was null and a new instance was created.
                    if(field3 != null) obj.UserInfo = field3;
                    break;
                default:
                {
                    if(obj == null) { ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage(), reader); }
                    reader.SkipField();
                } break;
            }
        if(obj == null) ProtoReader.NoteObject(obj = new global::Transport.Messages.Responses.Chat.GamersUpdateResponseMessage(), reader);
        return obj;
    }
    /// <summary>
    /// Writes EndBattlePhase as an always-present bool under field 1, then each entry of Groups as
    /// its own length-delimited field 2 record.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Combat.AnimationResponseMessage obj, ProtoWriter writer) {
        var actual = obj.GetType();
        if(actual != typeof(global::Transport.Messages.Responses.Combat.AnimationResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.AnimationResponseMessage), actual);
        var field1 = obj.EndBattlePhase;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(field1, writer);
        var field2 = obj.Groups;
        if(field2 != null) {
            // Groups entries follow the same repeated sub-message pattern as the other lists. Each
            // element is bounded by StartSubItem/EndSubItem and written by the
            // AnimationGroupMessage overload.
            var list = field2 as System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.AnimationGroupMessage>;
            foreach(var item in list) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}

#endregion
#pragma warning restore CS1591, CS0612, CS3021
