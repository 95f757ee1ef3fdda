/*
 * Serializes and deserializes user-related transport messages in protocol buffer format, using
 * static Write and Read overloads on a partial TypeModel subclass. Each Write first checks the
 * exact runtime type. It then emits fields in ascending number order through ProtoWriter, writing
 * plain ints every time and strings or nullable values only when they hold something. Each Read
 * loops over field headers from a ProtoReader until it gets zero, creating the message lazily if
 * the caller passed null, assigning known fields and skipping unknown ones. The field numbers a
 * Write uses must match the case labels of the Read for that type for values to round-trip.
 */
using System;
using ProtoBuf;

namespace PBSerializator;
public sealed partial class PBSerializator : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes all eight counters as varint int32 fields 1 to 8, with no default values skipped, so
    /// a zero still costs two bytes: CurrentMana = 0 gives header byte 8 ((1 &lt;&lt; 3) | 0)
    /// followed by 0. Negative values follow the protobuf int32 rule and are sign-extended, taking
    /// ten bytes each. The message must not be null, because the type check below calls GetType on
    /// it.
    /// </summary>
    private static void Write(Transport.Messages.Common.User.UserIndicatorsMessage message, ProtoWriter writer)
    {
        // Only the exact message type is accepted. An instance of a derived class makes
        // ThrowUnexpectedSubtype throw before anything is written, so none of that message's
        // fields reach the writer.
        if((object)((object)message).GetType() != (object)typeof(Transport.Messages.Common.User.UserIndicatorsMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.User.UserIndicatorsMessage), ((object)message).GetType());
        int field = message.CurrentMana;
        // Header and value are always written as a pair; a header without its value would leave
        // the fields that follow unreadable.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field, writer);
        int field2 = message.MaxMana;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field2, writer);
        // Current and max values are written independently and nothing relates them, so
        // CurrentLife 120 with MaxLife 100 is written exactly as given.
        int field3 = message.CurrentLife;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field3, writer);
        int field4 = message.MaxLife;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field4, writer);
        int field5 = message.CurrentEnergy;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field5, writer);
        int field6 = message.MaxEnergy;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field6, writer);
        int field7 = message.CurrentCharges;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field7, writer);
        int field8 = message.MaxCharges;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field8, writer);
    }
    /// <summary>
    /// Fills the given instance, or a new one when message is null, and returns that same object.
    /// Fields absent from the input keep their prior values, so reading into a reused instance can
    /// leave old counters in place. A repeated field number simply overwrites, so the last
    /// occurrence wins: field 1 read as 5 and then as 9 leaves CurrentMana at 9.
    /// </summary>
    private static Transport.Messages.Common.User.UserIndicatorsMessage Read(Transport.Messages.Common.User.UserIndicatorsMessage message, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero when the current message ends, which stops the loop; any
        // positive number is a field to process.
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    // The instance is created on the first field rather than up front, and it is
                    // passed to NoteObject right after construction, before any property is set.
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue, reader);
                        message = typedObjectValue;
                    }
                    // ReadInt32 decodes the varint payload, so a negative value that was sent
                    // sign-extended comes back as the same negative int.
                    int value = reader.ReadInt32();
                    message.CurrentMana = value;
                    // continue goes straight to the next header, so only field numbers without a
                    // case fall through to the skip below.
                    continue;
                }
                case 2:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue2 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue2, reader);
                        message = typedObjectValue2;
                    }
                    int value = reader.ReadInt32();
                    message.MaxMana = value;
                    continue;
                }
                case 3:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue3 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue3, reader);
                        message = typedObjectValue3;
                    }
                    int value = reader.ReadInt32();
                    message.CurrentLife = value;
                    continue;
                }
                case 4:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue4 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue4, reader);
                        message = typedObjectValue4;
                    }
                    int value = reader.ReadInt32();
                    message.MaxLife = value;
                    continue;
                }
                case 5:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue5 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue5, reader);
                        message = typedObjectValue5;
                    }
                    int value = reader.ReadInt32();
                    message.CurrentEnergy = value;
                    continue;
                }
                case 6:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue6 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue6, reader);
                        message = typedObjectValue6;
                    }
                    int value = reader.ReadInt32();
                    message.MaxEnergy = value;
                    continue;
                }
                case 7:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue7 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue7, reader);
                        message = typedObjectValue7;
                    }
                    int value = reader.ReadInt32();
                    message.CurrentCharges = value;
                    continue;
                }
                case 8:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue8 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                        ProtoReader.NoteObject(typedObjectValue8, reader);
                        message = typedObjectValue8;
                    }
                    int value = reader.ReadInt32();
                    message.MaxCharges = value;
                    continue;
                }
            }
            // An unknown field number still forces the instance into existence, so the result is
            // never null. SkipField then discards the payload according to its wire type, which
            // lets a sender add fields without breaking this reader.
            if((object)message == null)
            {
                Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue9 = new Transport.Messages.Common.User.UserIndicatorsMessage();
                ProtoReader.NoteObject(typedObjectValue9, reader);
                message = typedObjectValue9;
            }
            reader.SkipField();
        }
        // Reached when the input held no fields at all, for example an empty payload with null
        // passed in; a default-constructed message is returned instead of null.
        if((object)message == null)
        {
            Transport.Messages.Common.User.UserIndicatorsMessage typedObjectValue10 = new Transport.Messages.Common.User.UserIndicatorsMessage();
            ProtoReader.NoteObject(typedObjectValue10, reader);
            message = typedObjectValue10;
        }
        return message;
    }
    /// <summary>
    /// Writes the three values as fields 1 to 3, all always present. An all-zero message still
    /// encodes as six bytes: the one-byte headers 8, 16 and 24, each followed by a zero.
    /// </summary>
    private static void Write(Transport.Messages.Common.User.UserMasteryMessage message, ProtoWriter writer)
    {
        // The order of the writes below fixes the byte layout but not the meaning, because Read
        // dispatches on field numbers and accepts them in any order.
        if((object)((object)message).GetType() != (object)typeof(Transport.Messages.Common.User.UserMasteryMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.User.UserMasteryMessage), ((object)message).GetType());
        int field = message.MasteryId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field, writer);
        int field2 = message.SkillId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field2, writer);
        int field3 = message.SkillLevel;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field3, writer);
    }
    /// <summary>
    /// Uses the same lazy-creation and skip pattern as the indicators Read, with cases 1 to 3 only.
    /// Any other number, such as a field 4 from a longer message, is skipped rather than rejected.
    /// </summary>
    private static Transport.Messages.Common.User.UserMasteryMessage Read(Transport.Messages.Common.User.UserMasteryMessage message, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserMasteryMessage typedObjectValue = new Transport.Messages.Common.User.UserMasteryMessage();
                        ProtoReader.NoteObject(typedObjectValue, reader);
                        message = typedObjectValue;
                    }
                    int value = reader.ReadInt32();
                    message.MasteryId = value;
                    continue;
                }
                case 2:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserMasteryMessage typedObjectValue2 = new Transport.Messages.Common.User.UserMasteryMessage();
                        ProtoReader.NoteObject(typedObjectValue2, reader);
                        message = typedObjectValue2;
                    }
                    int value = reader.ReadInt32();
                    message.SkillId = value;
                    continue;
                }
                case 3:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserMasteryMessage typedObjectValue3 = new Transport.Messages.Common.User.UserMasteryMessage();
                        ProtoReader.NoteObject(typedObjectValue3, reader);
                        message = typedObjectValue3;
                    }
                    int value = reader.ReadInt32();
                    message.SkillLevel = value;
                    continue;
                }
            }
            // For an unrecognized number the instance is still created here, so a payload holding
            // only unknown fields yields a freshly constructed message with none of its properties
            // assigned by this method.
            if((object)message == null)
            {
                Transport.Messages.Common.User.UserMasteryMessage typedObjectValue4 = new Transport.Messages.Common.User.UserMasteryMessage();
                ProtoReader.NoteObject(typedObjectValue4, reader);
                message = typedObjectValue4;
            }
            reader.SkipField();
        }
        if((object)message == null)
        {
            Transport.Messages.Common.User.UserMasteryMessage typedObjectValue5 = new Transport.Messages.Common.User.UserMasteryMessage();
            ProtoReader.NoteObject(typedObjectValue5, reader);
            message = typedObjectValue5;
        }
        return message;
    }
    /// <summary>
    /// Mixes three presence rules: UserId and Level are always written, strings only when non-null,
    /// and nullable ints and bools only when they have a value. A null Login therefore produces no
    /// field 2 at all, which the reader cannot tell apart from a field that was never sent. An
    /// empty string is still written, as header 18 ((2 &lt;&lt; 3) | 2) followed by length 0.
    /// </summary>
    private static void Write(Transport.Messages.Common.User.UserRowInfoMessage message, ProtoWriter writer)
    {
        if((object)((object)message).GetType() != (object)typeof(Transport.Messages.Common.User.UserRowInfoMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.User.UserRowInfoMessage), ((object)message).GetType());
        // UserId has no presence test, so a 0 is sent explicitly and always overwrites the target
        // property on read.
        int field = message.UserId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field, writer);
        string field2 = message.Login;
        // The null test is needed because the length-prefixed string encoding has no
        // representation for null.
        if(field2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(field2, writer);
        }
        int field3 = message.Level;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field3, writer);
        string field4 = message.ClanIcon;
        if(field4 != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(field4, writer);
        }
        // One Nullable<int> local is reused for fields 5, 6, 11, 12 and 13. It is reassigned
        // before each test, so a value from an earlier field cannot carry into a later one.
        global::System.Nullable<int> nullable = message.ClanIconCode;
        if(nullable != null)
        {
            // GetValueOrDefault is reached only after the value test, so it yields the stored
            // value. A value of 0 is still written, which is how the reader later tells zero apart
            // from absent.
            int field5 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field5, writer);
        }
        nullable = message.ClassId;
        if(nullable != null)
        {
            int field6 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field6, writer);
        }
        string field7 = message.RightsIcon;
        if(field7 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(field7, writer);
        }
        // Booleans go on the wire as varint 0 or 1. False is written when the nullable holds
        // false, and nothing is written when it is null.
        global::System.Nullable<bool> nullable2 = message.Vip;
        if(nullable2 != null)
        {
            bool field8 = nullable2.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(field8, writer);
        }
        nullable2 = message.Dealer;
        if(nullable2 != null)
        {
            bool field9 = nullable2.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(field9, writer);
        }
        nullable2 = message.IsAway;
        if(nullable2 != null)
        {
            bool field10 = nullable2.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(field10, writer);
        }
        // Rank, Race and Gender reuse the nullable int local after the booleans; their numbers 11
        // to 13 must stay aligned with the matching cases in the Read below.
        nullable = message.Rank;
        if(nullable != null)
        {
            int field11 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field11, writer);
        }
        nullable = message.Race;
        if(nullable != null)
        {
            int field12 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field12, writer);
        }
        nullable = message.Gender;
        if(nullable != null)
        {
            int field13 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field13, writer);
        }
        // Avatar is the last field; as a string it follows the same null-omission rule as Login,
        // ClanIcon and RightsIcon.
        string field14 = message.Avatar;
        if(field14 != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
            ProtoWriter.WriteString(field14, writer);
        }
    }
    /// <summary>
    /// Reads fields 1 to 14 into a given or new instance. Nullable properties are set only when
    /// their field appears, wrapping the decoded number. A missing field 5 leaves ClanIconCode as
    /// it was, while an explicit 0 on the wire sets it to 0.
    /// </summary>
    private static Transport.Messages.Common.User.UserRowInfoMessage Read(Transport.Messages.Common.User.UserRowInfoMessage message, ProtoReader reader)
    {
        int fieldNumber;
        while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue, reader);
                        message = typedObjectValue;
                    }
                    int value = reader.ReadInt32();
                    message.UserId = value;
                    continue;
                }
                case 2:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue2 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue2, reader);
                        message = typedObjectValue2;
                    }
                    // The null test keeps the existing Login if the reader hands back null; an
                    // empty string is assigned as is.
                    string text = reader.ReadString();
                    if(text != null)
                    {
                        message.Login = text;
                    }
                    continue;
                }
                case 3:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue3 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue3, reader);
                        message = typedObjectValue3;
                    }
                    int value = reader.ReadInt32();
                    message.Level = value;
                    continue;
                }
                case 4:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue4 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue4, reader);
                        message = typedObjectValue4;
                    }
                    string text2 = reader.ReadString();
                    if(text2 != null)
                    {
                        message.ClanIcon = text2;
                    }
                    continue;
                }
                case 5:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue5 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue5, reader);
                        message = typedObjectValue5;
                    }
                    // The decoded int is wrapped so ClanIconCode gains a value; no path in this
                    // method sets a nullable back to null.
                    global::System.Nullable<int> value = new global::System.Nullable<int>(reader.ReadInt32());
                    message.ClanIconCode = value;
                    continue;
                }
                case 6:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue6 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue6, reader);
                        message = typedObjectValue6;
                    }
                    global::System.Nullable<int> value = new global::System.Nullable<int>(reader.ReadInt32());
                    message.ClassId = value;
                    continue;
                }
                case 7:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue7 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue7, reader);
                        message = typedObjectValue7;
                    }
                    string text3 = reader.ReadString();
                    if(text3 != null)
                    {
                        message.RightsIcon = text3;
                    }
                    continue;
                }
                case 8:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue8 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue8, reader);
                        message = typedObjectValue8;
                    }
                    // ReadBoolean turns the varint into true or false. Wrapping it means a
                    // transmitted false becomes false rather than null.
                    global::System.Nullable<bool> value = new global::System.Nullable<bool>(reader.ReadBoolean());
                    message.Vip = value;
                    continue;
                }
                case 9:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue9 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue9, reader);
                        message = typedObjectValue9;
                    }
                    global::System.Nullable<bool> value = new global::System.Nullable<bool>(reader.ReadBoolean());
                    message.Dealer = value;
                    continue;
                }
                case 10:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue10 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue10, reader);
                        message = typedObjectValue10;
                    }
                    global::System.Nullable<bool> value = new global::System.Nullable<bool>(reader.ReadBoolean());
                    message.IsAway = value;
                    continue;
                }
                case 11:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue11 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue11, reader);
                        message = typedObjectValue11;
                    }
                    global::System.Nullable<int> value = new global::System.Nullable<int>(reader.ReadInt32());
                    message.Rank = value;
                    continue;
                }
                case 12:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue12 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue12, reader);
                        message = typedObjectValue12;
                    }
                    global::System.Nullable<int> value = new global::System.Nullable<int>(reader.ReadInt32());
                    message.Race = value;
                    continue;
                }
                case 13:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue13 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue13, reader);
                        message = typedObjectValue13;
                    }
                    global::System.Nullable<int> value = new global::System.Nullable<int>(reader.ReadInt32());
                    message.Gender = value;
                    continue;
                }
                case 14:
                {
                    if((object)message == null)
                    {
                        Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue14 = new Transport.Messages.Common.User.UserRowInfoMessage();
                        ProtoReader.NoteObject(typedObjectValue14, reader);
                        message = typedObjectValue14;
                    }
                    string text4 = reader.ReadString();
                    if(text4 != null)
                    {
                        message.Avatar = text4;
                    }
                    continue;
                }
            }
            // Any number outside 1 to 14 lands here and is skipped.
            if((object)message == null)
            {
                Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue15 = new Transport.Messages.Common.User.UserRowInfoMessage();
                ProtoReader.NoteObject(typedObjectValue15, reader);
                message = typedObjectValue15;
            }
            reader.SkipField();
        }
        // The returned instance is never null, even for an empty payload, as in the indicators and
        // mastery Read methods.
        if((object)message == null)
        {
            Transport.Messages.Common.User.UserRowInfoMessage typedObjectValue16 = new Transport.Messages.Common.User.UserRowInfoMessage();
            ProtoReader.NoteObject(typedObjectValue16, reader);
            message = typedObjectValue16;
        }
        return message;
    }
    /// <summary>
    /// Writes twelve always-present ints as fields 1 to 12, then up to eleven optional Md values as
    /// fields 13 to 23, each only when it has a value. Headers for field 16 and above take two
    /// bytes because the tag no longer fits in seven bits. Field 16 gives (16 &lt;&lt; 3) | 0 =
    /// 128, written as 0x80 0x01, while field 15 gives 120 in a single byte.
    /// </summary>
    private static void Write(Transport.Messages.Common.User.UserStatsMessage message, ProtoWriter writer)
    {
        if((object)((object)message).GetType() != (object)typeof(Transport.Messages.Common.User.UserStatsMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.User.UserStatsMessage), ((object)message).GetType());
        int field = message.Strength;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field, writer);
        int field2 = message.Dexterity;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field2, writer);
        int field3 = message.Constitution;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field3, writer);
        int field4 = message.Intelligence;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field4, writer);
        int field5 = message.Wisdom;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field5, writer);
        int field6 = message.Luck;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field6, writer);
        int field7 = message.Reaction;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field7, writer);
        int field8 = message.Armor;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field8, writer);
        int field9 = message.WhiteMagicProtection;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field9, writer);
        int field10 = message.AstralMagicProtection;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field10, writer);
        int field11 = message.BlackMagicProtection;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field11, writer);
        // Rank is a plain int here and is always written, unlike the nullable Rank of the row
        // message, which is sent only when set.
        int field12 = message.Rank;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(field12, writer);
        // Each Md value is optional: a null one contributes no bytes, so a message whose Md values
        // are all null encodes only fields 1 to 12.
        global::System.Nullable<int> nullable = message.MdStrength;
        if(nullable != null)
        {
            int field13 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field13, writer);
        }
        nullable = message.MdDexterity;
        if(nullable != null)
        {
            int field14 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field14, writer);
        }
        nullable = message.MdConstitution;
        if(nullable != null)
        {
            int field15 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field15, writer);
        }
        nullable = message.MdIntelligence;
        if(nullable != null)
        {
            int field16 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field16, writer);
        }
        nullable = message.MdWisdom;
        if(nullable != null)
        {
            int field17 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field17, writer);
        }
        nullable = message.MdLuck;
        if(nullable != null)
        {
            int field18 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field18, writer);
        }
        nullable = message.MdReaction;
        if(nullable != null)
        {
            int field19 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field19, writer);
        }
        nullable = message.MdArmor;
        if(nullable != null)
        {
            int field20 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field20, writer);
        }
        nullable = message.MdWhiteMagicProtection;
        if(nullable != null)
        {
            int field21 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field21, writer);
        }
        nullable = message.MdAstralMagicProtection;
        if(nullable != null)
        {
            int field22 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field22, writer);
        }
        // Field 23 is the highest number written for this message; its header is 184 ((23 << 3) |
        // 0), sent as the two varint bytes 0xB8 0x01.
        nullable = message.MdBlackMagicProtection;
        if(nullable != null)
        {
            int field23 = nullable.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
            ProtoWriter.WriteInt32(field23, writer);
        }
    }
}
