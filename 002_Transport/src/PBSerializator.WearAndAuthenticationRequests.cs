/*
 * Converts user stat, inventory slot and authentication request messages to and from the protobuf
 * wire format by driving ProtoBuf's ProtoReader and ProtoWriter directly, with one static Read or
 * Write overload per message type. Each Read loops over field headers until the reader reports the
 * end of the message. It sets the property matched by field number and skips unknown numbers, so
 * it can either fill a passed-in instance or create one on the first field. Each Write first
 * rejects subclasses, then emits fields in ascending field order. Plain integers are always
 * written, while strings and nullable values are written only when present. The overloads share no
 * state; the reader or writer passed in carries the stream position and object tracking.
 */
using Transport.Messages.Common.User;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Requests.Authentication;
#pragma warning disable 618, 612, 414, 168, 162
namespace PBSerializator
{
    using ProtoBuf;
    using ProtoBuf.Meta;
    public sealed partial class PBSerializator : TypeModel
    {
        #region Read/Write
        /// <summary>
        /// Merges the fields found in the reader into value, or into a new UserStatsMessage when
        /// value is null. Fields 1 to 12 map to plain integer stats and fields 13 to 23 map to
        /// nullable stats. Headers for fields 16 and above take two bytes on the wire: field 23 as
        /// a varint is (23 &lt;&lt; 3) | 0 = 184, encoded as 0xB8 0x01.
        /// </summary>
        private static Transport.Messages.Common.User.UserStatsMessage Read(Transport.Messages.Common.User.UserStatsMessage value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns 0 at the end of the current message or group, which ends the
            // loop. Fields may arrive in any order. A repeated field number simply overwrites the
            // earlier value, so the last occurrence wins.
            while ((num = source.ReadFieldHeader())>0)
            {
                switch(num)
                {
                    case 1:
                        // The instance is created lazily on the first field rather than up front,
                        // so a caller-supplied instance is filled in place. NoteObject registers
                        // the new instance with the reader straight away, before any nested reads
                        // could refer back to it.
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // A negative stat arrives as a ten-byte varint and ReadInt32 restores it.
                        // For example, -1 written by WriteInt32 reads back as -1, not as a large
                        // positive number.
                        int read = source.ReadInt32();
                        value. Strength = read;
                        break;
                    case 2:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read2 = source.ReadInt32();
                        value. Dexterity = read2;
                        break;
                    case 3:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read3 = source.ReadInt32();
                        value. Constitution = read3;
                        break;
                    case 4:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read4 = source.ReadInt32();
                        value. Intelligence = read4;
                        break;
                    case 5:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read5 = source.ReadInt32();
                        value. Wisdom = read5;
                        break;
                    case 6:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read6 = source.ReadInt32();
                        value. Luck = read6;
                        break;
                    case 7:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read7 = source.ReadInt32();
                        value. Reaction = read7;
                        break;
                    case 8:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read8 = source.ReadInt32();
                        value. Armor = read8;
                        break;
                    case 9:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read9 = source.ReadInt32();
                        value. WhiteMagicProtection = read9;
                        break;
                    case 10:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read10 = source.ReadInt32();
                        value. AstralMagicProtection = read10;
                        break;
                    case 11:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read11 = source.ReadInt32();
                        value. BlackMagicProtection = read11;
                        break;
                    case 12:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read12 = source.ReadInt32();
                        value. Rank = read12;
                        break;
                    case 13:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // The wire value is read as a plain int and stored as a nullable. A stat
                        // absent from the stream keeps whatever the target instance already held,
                        // while a present one is set even when it is 0.
                        int? read13 = source.ReadInt32();
                        value. MdStrength = read13;
                        break;
                    case 14:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read14 = source.ReadInt32();
                        value. MdDexterity = read14;
                        break;
                    case 15:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read15 = source.ReadInt32();
                        value. MdConstitution = read15;
                        break;
                    case 16:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read16 = source.ReadInt32();
                        value. MdIntelligence = read16;
                        break;
                    case 17:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read17 = source.ReadInt32();
                        value. MdWisdom = read17;
                        break;
                    case 18:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read18 = source.ReadInt32();
                        value. MdLuck = read18;
                        break;
                    case 19:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read19 = source.ReadInt32();
                        value. MdReaction = read19;
                        break;
                    case 20:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read20 = source.ReadInt32();
                        value. MdArmor = read20;
                        break;
                    case 21:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read21 = source.ReadInt32();
                        value. MdWhiteMagicProtection = read21;
                        break;
                    case 22:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read22 = source.ReadInt32();
                        value. MdAstralMagicProtection = read22;
                        break;
                    case 23:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read23 = source.ReadInt32();
                        value. MdBlackMagicProtection = read23;
                        break;
                    // Unknown field numbers, such as those added by a newer sender, are consumed
                    // by SkipField so the reader stays aligned on the next header. Without this
                    // skip the remaining bytes would be misread as headers.
                    default:
                        if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        source.SkipField();
                        break;
                }
            }
            // Covers an empty message, where the loop body never runs: a default UserStatsMessage
            // is still returned, so callers never receive null from this method.
            if (value == null) { value = new Transport.Messages.Common.User.UserStatsMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            return value;
        }
        /// <summary>
        /// Writes an InventorySlotMessage as up to five fields. SlotId always goes out; the skin
        /// name and the three nullable values are emitted only when set. The reader below accepts
        /// the same field numbers, so both must change together.
        /// </summary>
        private static void Write(Transport.Messages.Common.User.Wear.InventorySlotMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            // An instance of a derived type is refused with an exception instead of being written
            // as the base type. Any extra data it carries would otherwise be lost silently.
            if (((object)value).GetType() != typeof(Transport.Messages.Common.User.Wear.InventorySlotMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.User.Wear.InventorySlotMessage), ((object)value).GetType());
            }
            // SlotId is written even when it is 0, so field 1 is present in every encoded slot.
            // SlotId 3 produces the header 0x08, which is (1 << 3) | Variant, followed by 0x03.
            int arg = value. SlotId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(arg, dest);
            string arg2 = value. ImageSkin;
            // A null ImageSkin writes nothing, and the reader then leaves the property unset. An
            // empty string is still written as header 0x12 with length 0. Null and empty therefore
            // stay distinguishable across the wire.
            if (arg2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg2, dest);
            }
            // A field is only written when the nullable has a value, so GetValueOrDefault below
            // always returns the real value, never the default. A Range of -1 would still be
            // written, as header 0x20 plus a ten-byte varint.
            if (value.InventoryId != null)
            {
                int argvalue = value.InventoryId.GetValueOrDefault();
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(argvalue, dest);
            }
            if (value.Range != null)
            {
                int argvalue2 = value.Range.GetValueOrDefault();
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(argvalue2, dest);
            }
            if (value.Subtype != null)
            {
                int argvalue3 = value.Subtype.GetValueOrDefault();
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(argvalue3, dest);
            }
        }
        /// <summary>
        /// Merges slot fields into value, or into a new InventorySlotMessage, using the same
        /// numbering that Write above uses. Fields missing from the stream keep the target's
        /// existing values. An empty message yields a fresh default instance.
        /// </summary>
        private static Transport.Messages.Common.User.Wear.InventorySlotMessage Read(Transport.Messages.Common.User.Wear.InventorySlotMessage value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader())>0)
            {
                switch(num)
                {
                    case 1:
                        if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read = source.ReadInt32();
                        value. SlotId = read;
                        break;
                    case 2:
                        if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read2 = source.ReadString();
                        // Keeps the existing ImageSkin if the reader yields null for this field,
                        // so a present but unreadable string never clears a value already on the
                        // target.
                        if (read2 != null)
                        {
                            value. ImageSkin = read2;
                        }
                        break;
                    case 3:
                        if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // InventoryId, Range and Subtype are stored as nullables. A sender that
                        // omitted them leaves them unset here, which is what lets Write skip them
                        // again on a round trip.
                        int? read3 = source.ReadInt32();
                        value. InventoryId = read3;
                        break;
                    case 4:
                        if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read4 = source.ReadInt32();
                        value. Range = read4;
                        break;
                    case 5:
                        if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int? read5 = source.ReadInt32();
                        value. Subtype = read5;
                        break;
                    // Unknown fields are skipped but still create the instance, so a message with
                    // only unrecognised fields returns an empty slot rather than null.
                    default:
                        if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        source.SkipField();
                        break;
                }
            }
            // Reached when the stream held no fields at all; the result is a default slot
            // registered with the reader like any other.
            if (value == null) { value = new Transport.Messages.Common.User.Wear.InventorySlotMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            return value;
        }
        /// <summary>
        /// Writes an AttachSocialNetworkRequestMessage as Network plus three optional strings, in
        /// field order 1 to 4.
        /// </summary>
        private static void Write(Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)value).GetType() != typeof(Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage), ((object)value).GetType());
            }
            // Network is always written, including 0, so a reader always sees field 1. Network 2
            // is emitted as header 0x08 followed by 0x02.
            int arg = value. Network;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(arg, dest);
            // Each string field is written only when non-null. Its header uses the
            // length-delimited wire type, so field 2 gives (2 << 3) | 2 = 0x12, followed by the
            // UTF-8 byte count and the bytes.
            string arg2 = value. AttachIdentificator;
            if (arg2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg2, dest);
            }
            string arg3 = value. DeviceIdentificator;
            if (arg3 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg3, dest);
            }
            // EmailAccountPassword is encoded as a plain length-delimited string under field 4,
            // header 0x22, with no transformation.
            string arg4 = value. EmailAccountPassword;
            if (arg4 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg4, dest);
            }
        }
        /// <summary>
        /// Rebuilds an AttachSocialNetworkRequestMessage from the numbering Write above produces,
        /// creating the instance on the first field when value is null.
        /// </summary>
        private static Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage Read(Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader())>0)
            {
                switch(num)
                {
                    case 1:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read = source.ReadInt32();
                        value. Network = read;
                        break;
                    case 2:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // A null result leaves AttachIdentificator untouched. The same null guard
                        // is repeated for fields 3 and 4, so existing values on a supplied
                        // instance survive.
                        string read2 = source.ReadString();
                        if (read2 != null)
                        {
                            value. AttachIdentificator = read2;
                        }
                        break;
                    case 3:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read3 = source.ReadString();
                        if (read3 != null)
                        {
                            value. DeviceIdentificator = read3;
                        }
                        break;
                    case 4:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // Field 4 fills EmailAccountPassword exactly as received; no check is made
                        // on its content or length here.
                        string read4 = source.ReadString();
                        if (read4 != null)
                        {
                            value. EmailAccountPassword = read4;
                        }
                        break;
                    default:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        source.SkipField();
                        break;
                }
            }
            // An empty stream still returns a new, default AttachSocialNetworkRequestMessage
            // instead of null.
            if (value == null) { value = new Transport.Messages.Requests.Authentication.AttachSocialNetworkRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            return value;
        }
        /// <summary>
        /// Writes an AuthorizationByInternalAccountRequestMessage. Every field here is optional:
        /// three strings written only when non-null and StayLogged written only when it has a
        /// value. An instance with nothing set encodes to zero bytes.
        /// </summary>
        private static void Write(Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)value).GetType() != typeof(Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage), ((object)value).GetType());
            }
            // Account goes out as field 1 with header 0x0A, which is (1 << 3) | 2. It is omitted
            // entirely when null.
            string arg = value. Account;
            if (arg != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg, dest);
            }
            string arg2 = value. Password;
            if (arg2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg2, dest);
            }
            string arg3 = value. DeviceIdentificator;
            if (arg3 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg3, dest);
            }
            // StayLogged is left out when null, so the reader can tell "not specified" apart from
            // an explicit false.
            if (value.StayLogged != null)
            {
                // WriteBoolean encodes true as varint 1 and false as 0. A StayLogged of true
                // becomes 0x20 0x01 and false becomes 0x20 0x00.
                bool argvalue = value.StayLogged.GetValueOrDefault();
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteBoolean(argvalue, dest);
            }
        }
        /// <summary>
        /// Reads an AuthorizationByInternalAccountRequestMessage using the field numbers of Write
        /// above. Absent fields keep the target's values, and unknown fields are skipped.
        /// </summary>
        private static Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage Read(Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader())>0)
            {
                switch(num)
                {
                    case 1:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read = source.ReadString();
                        if (read != null)
                        {
                            value. Account = read;
                        }
                        break;
                    case 2:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read2 = source.ReadString();
                        if (read2 != null)
                        {
                            value. Password = read2;
                        }
                        break;
                    case 3:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read3 = source.ReadString();
                        if (read3 != null)
                        {
                            value. DeviceIdentificator = read3;
                        }
                        break;
                    case 4:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // Any non-zero varint reads as true. The result is stored as a nullable,
                        // so StayLogged only becomes non-null when field 4 was actually present.
                        bool? read4 = source.ReadBoolean();
                        value. StayLogged = read4;
                        break;
                    default:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        source.SkipField();
                        break;
                }
            }
            // Returns a default instance for an empty message. Since Write can emit zero bytes for
            // an all-empty request, this is the path such a request takes on the receiving side.
            if (value == null) { value = new Transport.Messages.Requests.Authentication.AuthorizationByInternalAccountRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            return value;
        }
        /// <summary>
        /// Writes a ClientSocialAuthorizationRequestMessage as the network id followed by three
        /// optional strings, in field order 1 to 4.
        /// </summary>
        private static void Write(Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)value).GetType() != typeof(Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage), ((object)value).GetType());
            }
            // SocialNetworkId is non-nullable and always written, so an unset id still travels as
            // an explicit 0.
            int arg = value. SocialNetworkId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(arg, dest);
            string arg2 = value. Uid;
            if (arg2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg2, dest);
            }
            // AccessToken is written as field 3, header 0x1A, only when non-null.
            // DeviceIdentificator follows as field 4, header 0x22.
            string arg3 = value. AccessToken;
            if (arg3 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg3, dest);
            }
            string arg4 = value. DeviceIdentificator;
            if (arg4 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg4, dest);
            }
        }
        /// <summary>
        /// Reads a ClientSocialAuthorizationRequestMessage, accepting fields in any order and
        /// letting the last occurrence of a number win.
        /// </summary>
        private static Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage Read(Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage value, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader())>0)
            {
                switch(num)
                {
                    case 1:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        int read = source.ReadInt32();
                        value. SocialNetworkId = read;
                        break;
                    case 2:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        // Null string results are ignored for Uid, AccessToken and
                        // DeviceIdentificator alike, keeping values already present on a supplied
                        // instance.
                        string read2 = source.ReadString();
                        if (read2 != null)
                        {
                            value. Uid = read2;
                        }
                        break;
                    case 3:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read3 = source.ReadString();
                        if (read3 != null)
                        {
                            value. AccessToken = read3;
                        }
                        break;
                    case 4:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        string read4 = source.ReadString();
                        if (read4 != null)
                        {
                            value. DeviceIdentificator = read4;
                        }
                        break;
                    default:
                        if (value == null) { value = new Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
                        source.SkipField();
                        break;
                }
            }
            // Guarantees a non-null result, creating and registering a default request when no
            // field headers were read.
            if (value == null) { value = new Transport.Messages.Requests.Authentication.ClientSocialAuthorizationRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(value, source); }
            return value;
        }
        /// <summary>
        /// Writes a CreateCharacterRequestMessage with six fields. The three integer fields are
        /// always emitted, and the three strings are emitted only when non-null.
        /// </summary>
        private static void Write(Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (((object)value).GetType() != typeof(Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage), ((object)value).GetType());
            }
            // RaceId goes first under field 1. It is written even when 0, so a minimal encoding of
            // this message always carries the race, gender and class fields.
            int arg = value. RaceId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(arg, dest);
            string arg2 = value. Login;
            if (arg2 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg2, dest);
            }
            // Gender is written between Login and ClassId to keep field numbers ascending. Readers
            // do not depend on this order, but matching it keeps the output identical for equal
            // inputs.
            int arg3 = value. Gender;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(arg3, dest);
            // ClassId 5 would be written as header 0x20, which is (4 << 3) | Variant, followed by
            // 0x05.
            int arg4 = value. ClassId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(arg4, dest);
            // GameKey is optional: a null key writes nothing under field 5, while an empty key
            // writes header 0x2A with length 0.
            string arg5 = value. GameKey;
            if (arg5 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg5, dest);
            }
            // DeviceIdentificator takes field 6 here, header 0x32, unlike the other requests in
            // this file where it sits at field 3 or 4. Field numbers are per message, not shared.
            string arg6 = value. DeviceIdentificator;
            if (arg6 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(arg6, dest);
            }
        }
        #endregion
    }
}
#pragma warning restore 618, 612, 414, 168, 162
