/*
 * Encodes and decodes hint, arena announcement, location and map-movement messages in protobuf
 * format, with one private static Write and, for most types, a matching Read per message type
 * inside the PBSerializator TypeModel. Each Write first demands an exact runtime type, then emits
 * fields in ascending field-number order, wrapping child messages as length-prefixed sub-items by
 * calling the overload for the child's type between StartSubItem and EndSubItem. Each Read loops
 * over field headers until none remain, creates the target object on the first field when the
 * caller passed null, and skips numbers it does not know. List fields recurse element by element,
 * so the hint list drives the single-hint codec and the begin-move message drives the Transition
 * codec.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Encodes the Hints list as repeated field 1, one length-prefixed sub-item per hint. Calling
    /// GetType on message means it must be non-null. Any subclass is rejected through
    /// ThrowUnexpectedSubtype, because only the fields declared on this exact type are written. A
    /// null list and an empty list both produce no bytes at all.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage), ((object)message).GetType());
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list = message.Hints;
        // Returning early skips nothing else, because Hints is the only field this writer emits.
        if (list == null)
        {
            return;
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list2 = list;
        using (System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage>.Enumerator enumerator = list2.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage = enumerator.Current;
                // Each element gets its own field-1 header, so three hints become three
                // consecutive field-1 entries rather than one packed block. The reader below
                // depends on that shape when it loops with TryReadFieldHeader.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The token returned by StartSubItem has to be handed to EndSubItem after the
                // nested Write finishes. Only then are the hint's bytes framed with the length
                // prefix that the reader's StartSubItem uses to bound it.
                SubItemToken token = ProtoWriter.StartSubItem(dynamicHintResponseMessage, writer);
                // Overload resolution selects the DynamicHintResponseMessage writer defined below,
                // which writes the hint's own fields inside the frame just opened.
                Write(dynamicHintResponseMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Decodes into message, or into a new instance when the caller passes null. The instance is
    /// created lazily on the first field seen, and the tail check covers input with no fields at
    /// all. When message already has a Hints list, decoded hints are appended to it, so reading
    /// into a populated object merges rather than replaces.
    /// </summary>
    private static Transport.Messages.Responses.Hints.DynamicHintListResponseMessage Read(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage message, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader yields 0 once the current sub-item or stream is exhausted, which ends
        // the loop. Any positive result is the next field number.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintListResponseMessage dynamicHintListResponseMessage = new Transport.Messages.Responses.Hints.DynamicHintListResponseMessage();
                    // The freshly built object is registered with the reader through NoteObject
                    // before any field is stored into it. Every creation site in these readers
                    // follows the same order.
                    ProtoReader.NoteObject(dynamicHintListResponseMessage, reader);
                    message = dynamicHintListResponseMessage;
                }
                System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list = message.Hints;
                // list2 keeps the original reference, which may be null. After the inner loop,
                // comparing it with list tells whether a new list was created and still has to be
                // attached to message.
                System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list2 = list;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage>();
                }
                // The current field number, always 1 in this branch, is captured so the inner loop
                // can consume a whole run of consecutive entries with that same number.
                int fieldNumber = reader.FieldNumber;
                // Every element is decoded into a fresh hint by passing null. StartSubItem and
                // EndSubItem confine the nested reader to that element's length-prefixed bytes.
                // Example with fields 1, 1, 9, 1 in the input: the do loop reads two hints and
                // stops at 9, the outer loop skips field 9, then re-enters this branch. The third
                // hint is appended to the same list, which is by then already attached to message.
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage item = PBSerializator.Read((Transport.Messages.Responses.Hints.DynamicHintResponseMessage)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // Only a list created above needs storing back; an existing list was filled in
                // place.
                if (list2 != list)
                {
                    message.Hints = list;
                }
            }
            else
            {
                // Even an unknown field forces the object into existence, so once any field has
                // been seen the method returns a non-null instance. SkipField discards the payload
                // whatever its wire type.
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintListResponseMessage dynamicHintListResponseMessage2 = new Transport.Messages.Responses.Hints.DynamicHintListResponseMessage();
                    ProtoReader.NoteObject(dynamicHintListResponseMessage2, reader);
                    message = dynamicHintListResponseMessage2;
                }
                reader.SkipField();
            }
        }
        // This runs only when the input had no fields and the caller passed null. The caller then
        // gets a new, registered instance instead of null.
        if ((object)message == null)
        {
            Transport.Messages.Responses.Hints.DynamicHintListResponseMessage dynamicHintListResponseMessage3 = new Transport.Messages.Responses.Hints.DynamicHintListResponseMessage();
            ProtoReader.NoteObject(dynamicHintListResponseMessage3, reader);
            message = dynamicHintListResponseMessage3;
        }
        return message;
    }

    /// <summary>
    /// Writes the request as sub-message field 1, the nullable ints as varint fields 2 to 5 and 7,
    /// and the action effect as sub-message field 6, in ascending field order. A null reference or
    /// an int? without a value is omitted entirely. On reading, an omitted field therefore leaves
    /// that property as the target object already had it.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Hints.DynamicHintResponseMessage message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Hints.DynamicHintResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Hints.DynamicHintResponseMessage), ((object)message).GetType());
        }
        // Request is nested as a length-prefixed sub-message and encoded by the
        // DynamicHintRequestMessage overload.
        Transport.Messages.Requests.Hints.DynamicHintRequestMessage request = message.Request;
        if (request != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(request, writer);
            Write(request, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // An optional int is written only when HasValue is true, and zero still counts as a value.
        // A zero cost and an absent cost therefore stay distinguishable on the wire. WriteInt32
        // sign-extends negatives, so a value of -1 takes ten varint bytes after the one-byte
        // header.
        int? manacost = message.Manacost;
        if (manacost.HasValue)
        {
            int valueOrDefault = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valueOrDefault, writer);
        }
        // The local named manacost is reused for every later nullable field; from here it holds
        // Staminacost, then Expowercost, Recharge and Level in turn.
        manacost = message.Staminacost;
        if (manacost.HasValue)
        {
            int valueOrDefault2 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valueOrDefault2, writer);
        }
        manacost = message.Expowercost;
        if (manacost.HasValue)
        {
            int valueOrDefault3 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valueOrDefault3, writer);
        }
        manacost = message.Recharge;
        if (manacost.HasValue)
        {
            int valueOrDefault4 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valueOrDefault4, writer);
        }
        // The effect is placed between Recharge (5) and Level (7), which keeps the field numbers
        // ascending in the output.
        Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectMessage = message.ActionEffectMessage;
        if (actionEffectMessage != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(actionEffectMessage, writer);
            Write(actionEffectMessage, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        manacost = message.Level;
        if (manacost.HasValue)
        {
            int valueOrDefault5 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valueOrDefault5, writer);
        }
    }

    /// <summary>
    /// Merges fields into message, or into a lazily created instance, with branches for numbers 1
    /// to 7; any other number is skipped. Scalar branches overwrite the property each time they
    /// run, so if a number repeats in the input, its last occurrence wins.
    /// </summary>
    private static Transport.Messages.Responses.Hints.DynamicHintResponseMessage Read(Transport.Messages.Responses.Hints.DynamicHintResponseMessage message, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage, reader);
                    message = dynamicHintResponseMessage;
                }
                // The current Request is passed into its reader. A repeated field 1, or reading
                // into an already populated message, therefore merges into that request rather
                // than building a new one. The result is stored only when it is non-null.
                Transport.Messages.Requests.Hints.DynamicHintRequestMessage request = message.Request;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Transport.Messages.Requests.Hints.DynamicHintRequestMessage dynamicHintRequestMessage = PBSerializator.Read(request, reader);
                ProtoReader.EndSubItem(token, reader);
                Transport.Messages.Requests.Hints.DynamicHintRequestMessage dynamicHintRequestMessage2 = dynamicHintRequestMessage;
                if (dynamicHintRequestMessage2 != null)
                {
                    message.Request = dynamicHintRequestMessage2;
                }
            }
            else if (num == 2)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage2 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage2, reader);
                    message = dynamicHintResponseMessage2;
                }
                // A present field always yields a non-null int?, including for 0. An absent field
                // leaves Manacost untouched.
                int? manacost = new int?(reader.ReadInt32());
                message.Manacost = manacost;
            }
            else if (num == 3)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage3 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage3, reader);
                    message = dynamicHintResponseMessage3;
                }
                // Despite its name, manacost2 carries Staminacost here. Fields 4, 5 and 7 follow
                // the same create-then-assign pattern for Expowercost, Recharge and Level.
                int? manacost2 = new int?(reader.ReadInt32());
                message.Staminacost = manacost2;
            }
            else if (num == 4)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage4 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage4, reader);
                    message = dynamicHintResponseMessage4;
                }
                int? manacost3 = new int?(reader.ReadInt32());
                message.Expowercost = manacost3;
            }
            else if (num == 5)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage5 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage5, reader);
                    message = dynamicHintResponseMessage5;
                }
                int? manacost4 = new int?(reader.ReadInt32());
                message.Recharge = manacost4;
            }
            else if (num == 6)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage6 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage6, reader);
                    message = dynamicHintResponseMessage6;
                }
                // Same merge rule as the request: the existing ActionEffectMessage is handed to
                // its reader and replaced only by a non-null result.
                Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectMessage = message.ActionEffectMessage;
                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectDescriptionMessage = PBSerializator.Read(actionEffectMessage, reader);
                ProtoReader.EndSubItem(token2, reader);
                Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectDescriptionMessage2 = actionEffectDescriptionMessage;
                if (actionEffectDescriptionMessage2 != null)
                {
                    message.ActionEffectMessage = actionEffectDescriptionMessage2;
                }
            }
            else if (num == 7)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage7 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage7, reader);
                    message = dynamicHintResponseMessage7;
                }
                int? manacost5 = new int?(reader.ReadInt32());
                message.Level = manacost5;
            }
            else
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage8 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage8, reader);
                    message = dynamicHintResponseMessage8;
                }
                // Unknown numbers are skipped after the object exists, so the method still returns
                // an instance.
                reader.SkipField();
            }
        }
        // Covers input with no fields and a null argument; the caller receives a new, registered
        // hint.
        if ((object)message == null)
        {
            Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage9 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
            ProtoReader.NoteObject(dynamicHintResponseMessage9, reader);
            message = dynamicHintResponseMessage9;
        }
        return message;
    }
        /// <summary>
        /// The non-nullable ints, fields 1 to 3 and 8 to 12, are written unconditionally, even when
        /// zero, so every encoded announce carries them. LeaderId and the two strings appear only
        /// when set. Number 7 is never written, and a field 7 in incoming data falls into the
        /// reader's skip branch.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Locations.Arena.FightAnnounce message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Locations.Arena.FightAnnounce))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Locations.Arena.FightAnnounce), ((object)message).GetType());
        }
        int id = message.Id;
        // Example: Id = 5 produces header byte 0x08, which is field 1 shifted left three bits with
        // varint wire type 0, followed by the value byte 0x05.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
        int type = message.Type;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(type, writer);
        int maxCount = message.MaxCount;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(maxCount, writer);
        int? leaderId = message.LeaderId;
        if (leaderId.HasValue)
        {
            int valueOrDefault = leaderId.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(valueOrDefault, writer);
        }
        string leaderLogin = message.LeaderLogin;
        // A null login writes nothing. An empty string is still written, as header 0x2A (field 5,
        // length-delimited) followed by length 0.
        if (leaderLogin != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoWriter.WriteString(leaderLogin, writer);
        }
        string leaderAvatar = message.LeaderAvatar;
        if (leaderAvatar != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(leaderAvatar, writer);
        }
        int minLevel = message.MinLevel;
        // Numbering jumps from 6 to 8 here; the reader's branches use the same numbers, so the two
        // sides stay aligned.
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(minLevel, writer);
        int maxLevel = message.MaxLevel;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(maxLevel, writer);
        int timeout = message.Timeout;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(timeout, writer);
        int roundTimeout = message.RoundTimeout;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteInt32(roundTimeout, writer);
        int claimType = message.ClaimType;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(claimType, writer);
    }

    /// <summary>
    /// Every recognised number overwrites its property, zero values included. Because the writer
    /// always emits the non-nullable ints, a round trip into a new object sets all of them, while
    /// LeaderId and the strings are set only if present.
    /// </summary>
    private static Transport.Messages.Responses.Locations.Arena.FightAnnounce Read(Transport.Messages.Responses.Locations.Arena.FightAnnounce message, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce, reader);
                    message = fightAnnounce;
                }
                int id = reader.ReadInt32();
                message.Id = id;
            }
            else if (num == 2)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce2 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce2, reader);
                    message = fightAnnounce2;
                }
                int type = reader.ReadInt32();
                message.Type = type;
            }
            else if (num == 3)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce3 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce3, reader);
                    message = fightAnnounce3;
                }
                int maxCount = reader.ReadInt32();
                message.MaxCount = maxCount;
            }
            else if (num == 4)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce4 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce4, reader);
                    message = fightAnnounce4;
                }
                // LeaderId becomes non-null as soon as field 4 appears, whatever value it carries.
                int? leaderId = new int?(reader.ReadInt32());
                message.LeaderId = leaderId;
            }
            else if (num == 5)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce5 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce5, reader);
                    message = fightAnnounce5;
                }
                // Any non-null result from ReadString, including an empty string, replaces
                // LeaderLogin; a null result keeps the previous value.
                string leaderLogin = reader.ReadString();
                if (leaderLogin != null)
                {
                    message.LeaderLogin = leaderLogin;
                }
            }
            else if (num == 6)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce6 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce6, reader);
                    message = fightAnnounce6;
                }
                string leaderAvatar = reader.ReadString();
                if (leaderAvatar != null)
                {
                    message.LeaderAvatar = leaderAvatar;
                }
            }
            else if (num == 8)
            {
                // There is no branch for 7, so that number is handled by the final skip branch
                // like any other unknown field.
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce7 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce7, reader);
                    message = fightAnnounce7;
                }
                int minLevel = reader.ReadInt32();
                message.MinLevel = minLevel;
            }
            else if (num == 9)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce8 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce8, reader);
                    message = fightAnnounce8;
                }
                int maxLevel = reader.ReadInt32();
                message.MaxLevel = maxLevel;
            }
            else if (num == 10)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce9 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce9, reader);
                    message = fightAnnounce9;
                }
                int timeout = reader.ReadInt32();
                message.Timeout = timeout;
            }
            else if (num == 11)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce10 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce10, reader);
                    message = fightAnnounce10;
                }
                int roundTimeout = reader.ReadInt32();
                message.RoundTimeout = roundTimeout;
            }
            else if (num == 12)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce11 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce11, reader);
                    message = fightAnnounce11;
                }
                int claimType = reader.ReadInt32();
                message.ClaimType = claimType;
            }
            else
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce12 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce12, reader);
                    message = fightAnnounce12;
                }
                // Unknown numbers are discarded after the object is created, which keeps the
                // return value non-null.
                reader.SkipField();
            }
        }
        // Input with no fields and a null argument still yields a new, registered announce.
        if ((object)message == null)
        {
            Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce13 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
            ProtoReader.NoteObject(fightAnnounce13, reader);
            message = fightAnnounce13;
        }
        return message;
    }
        /// <summary>
        /// LocationXml is written as field 1 only when it is non-null. Delayed is always written as
        /// varint field 2, with false encoded as 0 and true as 1. Every encoded location therefore
        /// ends with header 0x10 and one value byte.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Locations.LocationResponseMessage message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Locations.LocationResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Locations.LocationResponseMessage), ((object)message).GetType());
        }
        string locationXml = message.LocationXml;
        if (locationXml != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(locationXml, writer);
        }
        bool delayed = message.Delayed;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(delayed, writer);
    }

    /// <summary>
    /// Decodes LocationXml and Delayed into message or a lazily created instance and skips any
    /// other number. A Delayed field always overwrites the property, including with false.
    /// </summary>
    private static Transport.Messages.Responses.Locations.LocationResponseMessage Read(Transport.Messages.Responses.Locations.LocationResponseMessage message, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage = new Transport.Messages.Responses.Locations.LocationResponseMessage();
                    ProtoReader.NoteObject(locationResponseMessage, reader);
                    message = locationResponseMessage;
                }
                // A non-null string, empty included, replaces LocationXml; a null result leaves
                // the existing value alone.
                string locationXml = reader.ReadString();
                if (locationXml != null)
                {
                    message.LocationXml = locationXml;
                }
            }
            else if (num == 2)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage2 = new Transport.Messages.Responses.Locations.LocationResponseMessage();
                    ProtoReader.NoteObject(locationResponseMessage2, reader);
                    message = locationResponseMessage2;
                }
                // ReadBoolean turns the varint into a bool; a zero value gives false.
                bool delayed = reader.ReadBoolean();
                message.Delayed = delayed;
            }
            else
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage3 = new Transport.Messages.Responses.Locations.LocationResponseMessage();
                    ProtoReader.NoteObject(locationResponseMessage3, reader);
                    message = locationResponseMessage3;
                }
                reader.SkipField();
            }
        }
        if ((object)message == null)
        {
            Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage4 = new Transport.Messages.Responses.Locations.LocationResponseMessage();
            ProtoReader.NoteObject(locationResponseMessage4, reader);
            message = locationResponseMessage4;
        }
        return message;
    }
        /// <summary>
        /// Source, Target and Time are always written as varint fields 1 to 3, zero included.
        /// Example: Source 0, Target 12, Time 300 encode as 08 00 10 0C 18 AC 02. Here 300 splits
        /// into low seven bits 0x2C with the continuation bit set, giving 0xAC, then 0x02.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Newmap.Transition message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Newmap.Transition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Newmap.Transition), ((object)message).GetType());
        }
        int source = message.Source;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(source, writer);
        int target = message.Target;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(target, writer);
        int time = message.Time;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(time, writer);
    }

    /// <summary>
    /// Reads the three ints into message or a lazily created Transition. A repeated number
    /// overwrites the earlier value, and any other number is skipped.
    /// </summary>
    private static Transport.Messages.Responses.Newmap.Transition Read(Transport.Messages.Responses.Newmap.Transition message, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition, reader);
                    message = transition;
                }
                int source = reader.ReadInt32();
                message.Source = source;
            }
            else if (num == 2)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition2 = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition2, reader);
                    message = transition2;
                }
                int target = reader.ReadInt32();
                message.Target = target;
            }
            else if (num == 3)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition3 = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition3, reader);
                    message = transition3;
                }
                int time = reader.ReadInt32();
                message.Time = time;
            }
            else
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition4 = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition4, reader);
                    message = transition4;
                }
                // Skipping after creation keeps an unknown-only input from returning null.
                reader.SkipField();
            }
        }
        // With no fields and a null argument, the caller gets a new, registered Transition.
        if ((object)message == null)
        {
            Transport.Messages.Responses.Newmap.Transition transition5 = new Transport.Messages.Responses.Newmap.Transition();
            ProtoReader.NoteObject(transition5, reader);
            message = transition5;
        }
        return message;
    }
        /// <summary>
        /// Writes Transitions as repeated field 1, each Transition framed as its own
        /// length-prefixed sub-item, the same shape as the hint list. A null or empty list produces
        /// no bytes.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage), ((object)message).GetType());
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> transitions = message.Transitions;
        if (transitions == null)
        {
            // Nothing is lost by returning, since Transitions is the only field written.
            return;
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> list = transitions;
        using (System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Transport.Messages.Responses.Newmap.Transition transition = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(transition, writer);
                // Calls the Transition writer above inside the frame opened for this element.
                PBSerializator.Write(transition, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }

    /// <summary>
    /// Mirrors the hint-list reader: runs of consecutive field-1 entries are decoded into fresh
    /// Transitions and appended. A list is created and attached only when message had none.
    /// Non-consecutive runs, separated by other fields, land in the same list on later passes of
    /// the outer loop.
    /// </summary>
    private static Transport.Messages.Responses.Newmap.BeginMoveResponseMessage Read(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage message, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Newmap.BeginMoveResponseMessage beginMoveResponseMessage = new Transport.Messages.Responses.Newmap.BeginMoveResponseMessage();
                    ProtoReader.NoteObject(beginMoveResponseMessage, reader);
                    message = beginMoveResponseMessage;
                }
                System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> list = message.Transitions;
                System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> list2 = list;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition>();
                }
                // Captures field number 1 so TryReadFieldHeader keeps consuming only Transition
                // entries.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Transport.Messages.Responses.Newmap.Transition item = PBSerializator.Read((Transport.Messages.Responses.Newmap.Transition)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // An existing list was extended in place, so only a newly created list needs
                // assigning.
                if (list2 != list)
                {
                    message.Transitions = list;
                }
            }
            else
            {
                if ((object)message == null)
                {
                    Transport.Messages.Responses.Newmap.BeginMoveResponseMessage beginMoveResponseMessage2 = new Transport.Messages.Responses.Newmap.BeginMoveResponseMessage();
                    ProtoReader.NoteObject(beginMoveResponseMessage2, reader);
                    message = beginMoveResponseMessage2;
                }
                reader.SkipField();
            }
        }
        if ((object)message == null)
        {
            Transport.Messages.Responses.Newmap.BeginMoveResponseMessage beginMoveResponseMessage3 = new Transport.Messages.Responses.Newmap.BeginMoveResponseMessage();
            ProtoReader.NoteObject(beginMoveResponseMessage3, reader);
            message = beginMoveResponseMessage3;
        }
        return message;
    }
        /// <summary>
        /// RootPosition and Position are always written as varint fields 1 and 2, so both appear
        /// even when zero. Completed follows as repeated, unpacked field 3. A null Completed list
        /// stops the method right after the two positions.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage message, ProtoWriter writer)
    {
        if (((object)message).GetType() != (object)typeof(Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage), ((object)message).GetType());
        }
        int rootPosition = message.RootPosition;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(rootPosition, writer);
        int position = message.Position;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(position, writer);
        System.Collections.Generic.List<long> completed = message.Completed;
        // Returning here skips nothing further, because Completed is the last field written.
        if (completed == null)
        {
            return;
        }
        System.Collections.Generic.List<long> list = completed;
        using (System.Collections.Generic.List<long>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                long value = enumerator.Current;
                // Each long gets its own field-3 header rather than a packed block. Example:
                // Completed = [1, 300] becomes 18 01 18 AC 02. A negative value takes ten varint
                // bytes, since WriteInt64 writes the two's-complement bit pattern.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(value, writer);
            }
        }
    }
}
