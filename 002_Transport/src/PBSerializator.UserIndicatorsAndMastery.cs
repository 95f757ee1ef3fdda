/*
 * Protobuf-net serialization for four user-related response messages: a spellbook item, an
 * indicators update, mastery lists and user info. Each Read loops over field headers until the
 * reader returns zero, creates the target message lazily on the first field and registers it with
 * NoteObject, and creates an empty instance if no fields arrived. Each Write first rejects
 * subclasses through ThrowUnexpectedSubtype, then emits fields in ascending number. Nested
 * messages are bracketed by StartSubItem and EndSubItem tokens and handled by the Read and Write
 * overloads for UserIndicatorsMessage and UserMasteryMessage.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.User;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// All seven fields are int32 varints. If a non-null message is passed in, fields are merged
    /// into it; if a field number repeats in the stream, the last value wins.
    /// </summary>
    private static SpellbookResponseItemMessage Read(SpellbookResponseItemMessage message, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created only when null, so a caller-supplied message is filled in
            // place rather than replaced. NoteObject registers the new object with the reader
            // before its fields are read.
            if (message == null)
            {
                message = new SpellbookResponseItemMessage();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    message.Id = reader.ReadInt32();
                    break;
                case 2:
                    message.Side = reader.ReadInt32();
                    break;
                case 3:
                    message.Phase = reader.ReadInt32();
                    break;
                case 4:
                    message.Target = reader.ReadInt32();
                    break;
                case 5:
                    message.TargetCondition = reader.ReadInt32();
                    break;
                case 6:
                    message.ManaCost = reader.ReadInt32();
                    break;
                case 7:
                    message.Probability = reader.ReadInt32();
                    break;
                default:
                    // Unknown field numbers are consumed rather than rejected, so the next
                    // ReadFieldHeader starts on a real header and newer payloads still parse.
                    reader.SkipField();
                    break;
            }
        }
        // An empty payload never yields null; callers always receive an instance with default
        // field values.
        if (message == null)
        {
            message = new SpellbookResponseItemMessage();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Field 1 is written only when Indicators is non-null. Field 2 is always written, even when
    /// RegenerationTime is zero.
    /// </summary>
    private static void Write(UpdateUserIndicatorsResponseMessage message, ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived instance makes ThrowUnexpectedSubtype throw
        // instead of silently dropping the subclass's extra data.
        if (message.GetType() != typeof(UpdateUserIndicatorsResponseMessage))
        {
            ThrowUnexpectedSubtype(typeof(UpdateUserIndicatorsResponseMessage), message.GetType());
        }
        UserIndicatorsMessage indicators = message.Indicators;
        if (indicators != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The token returned here must be handed back to EndSubItem after the nested Write, so
            // the sub-item is closed around exactly the indicators' fields.
            SubItemToken token = ProtoWriter.StartSubItem(indicators, writer);
            Write(indicators, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt64(message.RegenerationTime, writer);
    }

    private static UpdateUserIndicatorsResponseMessage Read(UpdateUserIndicatorsResponseMessage message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new UpdateUserIndicatorsResponseMessage();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    // The current Indicators object is passed down, so a second occurrence of
                    // field 1 merges into the same object instead of discarding the first.
                    UserIndicatorsMessage existing = message.Indicators;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    UserIndicatorsMessage indicators = Read(existing, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Indicators is assigned only when the nested Read returned an instance,
                    // leaving any prior value in place otherwise.
                    if (indicators != null)
                    {
                        message.Indicators = indicators;
                    }
                    break;
                case 2:
                    message.RegenerationTime = reader.ReadInt64();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (message == null)
        {
            message = new UpdateUserIndicatorsResponseMessage();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// FreeClassSkills is always written. The three lists are repeated fields written one element
    /// at a time, each with its own header and length-delimited sub-item. For example, Masteries
    /// with two entries emits field 2 twice. A null or empty list emits nothing, so both read back
    /// the same way.
    /// </summary>
    private static void Write(UserAvailableMasteryResponseMessage message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(UserAvailableMasteryResponseMessage))
        {
            ThrowUnexpectedSubtype(typeof(UserAvailableMasteryResponseMessage), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.FreeClassSkills, writer);

        List<UserMasteryMessage> masteries = message.Masteries;
        if (masteries != null)
        {
            foreach (UserMasteryMessage mastery in masteries)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(mastery, writer);
                Write(mastery, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        List<UserMasteryMessage> classMasteries = message.ClassMasteries;
        if (classMasteries != null)
        {
            foreach (UserMasteryMessage mastery in classMasteries)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(mastery, writer);
                Write(mastery, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        List<UserMasteryMessage> availableClassMasteries = message.AvailableClassMasteries;
        if (availableClassMasteries != null)
        {
            foreach (UserMasteryMessage mastery in availableClassMasteries)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(mastery, writer);
                Write(mastery, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// The three list fields share one pattern: append to the existing list or a new one, then
    /// assign it back only if it was new.
    /// </summary>
    private static UserAvailableMasteryResponseMessage Read(UserAvailableMasteryResponseMessage message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new UserAvailableMasteryResponseMessage();
                ProtoReader.NoteObject(message, reader);
            }
            switch (field)
            {
                case 1:
                    message.FreeClassSkills = reader.ReadInt32();
                    break;
                case 2:
                {
                    List<UserMasteryMessage> existing = message.Masteries;
                    // New items are appended to any list already on the message, so entries for
                    // the same field spread across the stream accumulate rather than overwrite.
                    List<UserMasteryMessage> list = existing ?? new List<UserMasteryMessage>();
                    // The field number is captured so the do-while can keep consuming consecutive
                    // entries of that field. TryReadFieldHeader advances only when the next header
                    // matches. For headers 2, 2, 3, the loop reads two items, stops at 3, and the
                    // outer loop handles field 3.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Passing default means each element is a fresh object; list items are
                        // never merged into one another.
                        UserMasteryMessage item = Read(default(UserMasteryMessage), reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // Assignment happens only when a new list was created; an existing list has
                    // already been updated in place.
                    if (list != existing)
                    {
                        message.Masteries = list;
                    }
                    break;
                }
                case 3:
                {
                    // Same accumulate-and-assign pattern as field 2, for ClassMasteries.
                    List<UserMasteryMessage> existing = message.ClassMasteries;
                    List<UserMasteryMessage> list = existing ?? new List<UserMasteryMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        UserMasteryMessage item = Read(default(UserMasteryMessage), reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != existing)
                    {
                        message.ClassMasteries = list;
                    }
                    break;
                }
                case 4:
                {
                    // Same pattern again for AvailableClassMasteries under field 4.
                    List<UserMasteryMessage> existing = message.AvailableClassMasteries;
                    List<UserMasteryMessage> list = existing ?? new List<UserMasteryMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        UserMasteryMessage item = Read(default(UserMasteryMessage), reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (list != existing)
                    {
                        message.AvailableClassMasteries = list;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (message == null)
        {
            message = new UserAvailableMasteryResponseMessage();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }

    /// <summary>
    /// Int and bool fields 1, 3 and 5 to 17 are always written, even when zero or false. Strings 2
    /// and 4 are written only when non-null, and field 18 only when the nullable has a value.
    /// </summary>
    private static void Write(UserInfoResponceMessage message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(UserInfoResponceMessage))
        {
            ThrowUnexpectedSubtype(typeof(UserInfoResponceMessage), message.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.UserId, writer);
        string login = message.Login;
        if (login != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(login, writer);
        }
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.Level, writer);
        string image = message.Image;
        if (image != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(image, writer);
        }
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.RaceId, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.MoveByDoubleClick, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.PhaseAutoComplete, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.ShowClanMsg, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.ShowCommonMsg, writer);
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.ShowHint, writer);
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.ShowInfoMsg, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.ShowPrivateMsg, writer);
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.ShowSysMsg, writer);
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.Vip, writer);
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.Gender, writer);
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
        ProtoWriter.WriteInt32(message.ClassId, writer);
        ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(message.InClan, writer);
        // HasValue separates unset from false: false is written explicitly, while null writes no
        // field. Reading into a new instance then leaves NeedAddLinkToAccounts null, so the
        // distinction survives a round trip.
        bool? needAddLinkToAccounts = message.NeedAddLinkToAccounts;
        if (needAddLinkToAccounts.HasValue)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(needAddLinkToAccounts.Value, writer);
        }
    }

    private static UserInfoResponceMessage Read(UserInfoResponceMessage message, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (message == null)
            {
                message = new UserInfoResponceMessage();
                ProtoReader.NoteObject(message, reader);
            }
            // One local is shared by the two string cases, which both follow the read-then-check
            // shape.
            string text;
            switch (field)
            {
                case 1:
                    message.UserId = reader.ReadInt32();
                    break;
                case 2:
                    text = reader.ReadString();
                    // A null result leaves Login unchanged instead of clearing a value already on
                    // the message.
                    if (text != null)
                    {
                        message.Login = text;
                    }
                    break;
                case 3:
                    message.Level = reader.ReadInt32();
                    break;
                case 4:
                    text = reader.ReadString();
                    // Same guard for Image: a null read never overwrites an existing value.
                    if (text != null)
                    {
                        message.Image = text;
                    }
                    break;
                case 5:
                    message.RaceId = reader.ReadInt32();
                    break;
                case 6:
                    message.MoveByDoubleClick = reader.ReadBoolean();
                    break;
                case 7:
                    message.PhaseAutoComplete = reader.ReadBoolean();
                    break;
                case 8:
                    message.ShowClanMsg = reader.ReadBoolean();
                    break;
                case 9:
                    message.ShowCommonMsg = reader.ReadBoolean();
                    break;
                case 10:
                    message.ShowHint = reader.ReadBoolean();
                    break;
                case 11:
                    message.ShowInfoMsg = reader.ReadBoolean();
                    break;
                case 12:
                    message.ShowPrivateMsg = reader.ReadBoolean();
                    break;
                case 13:
                    message.ShowSysMsg = reader.ReadBoolean();
                    break;
                case 14:
                    message.Vip = reader.ReadBoolean();
                    break;
                case 15:
                    message.Gender = reader.ReadInt32();
                    break;
                case 16:
                    message.ClassId = reader.ReadInt32();
                    break;
                case 17:
                    message.InClan = reader.ReadBoolean();
                    break;
                case 18:
                    // Any occurrence of field 18 gives the nullable a concrete value, false
                    // included.
                    message.NeedAddLinkToAccounts = reader.ReadBoolean();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // As in the other readers, a payload with no fields still produces a new instance, with
        // NeedAddLinkToAccounts left null.
        if (message == null)
        {
            message = new UserInfoResponceMessage();
            ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
}
