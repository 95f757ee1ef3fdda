using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Writes a hint list as repeated field 1, one nested hint message per entry. The instance must
    /// be non-null, because GetType is called on it first.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage a, ProtoWriter b)
    {
        // Only the exact type is accepted. A derived instance would have fields this writer does
        // not know about, so it is rejected instead of being silently truncated.
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage), ((object)a).GetType());
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list = a.Hints;
        // A null list writes no field at all and cannot be told apart from an empty list after a
        // round trip.
        if (list == null)
        {
            return;
        }
        // The list reference is read once, so the items written are those of the list held when
        // writing began.
        System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list2 = list;
        using (System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage>.Enumerator enumerator = list2.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage = enumerator.Current;
                // A repeated message field is written one length-delimited record per item, all
                // tagged 1. No packed form is used. An empty list therefore writes nothing and
                // reads back as a null list, not as an empty one.
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(dynamicHintResponseMessage, b);
                Write(dynamicHintResponseMessage, b);
                ProtoWriter.EndSubItem(token, b);
            }
        }
    }

    /// <summary>
    /// Reads a hint list, merging into the instance passed in when there is one. It creates a new
    /// instance only when none is supplied, and in that case always returns a non-null object, even
    /// for an empty input.
    /// </summary>
    private static Transport.Messages.Responses.Hints.DynamicHintListResponseMessage Read(Transport.Messages.Responses.Hints.DynamicHintListResponseMessage a, ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)a == null)
                {
                    // NoteObject registers the new instance with the reader before its fields are
                    // filled in, so references met while reading nested data can resolve to it.
                    Transport.Messages.Responses.Hints.DynamicHintListResponseMessage dynamicHintListResponseMessage = new Transport.Messages.Responses.Hints.DynamicHintListResponseMessage();
                    ProtoReader.NoteObject(dynamicHintListResponseMessage, b);
                    a = dynamicHintListResponseMessage;
                }
                System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list = a.Hints;
                System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage> list2 = list;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Transport.Messages.Responses.Hints.DynamicHintResponseMessage>();
                }
                int fieldNumber = b.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    // Each item is read into a new object, passing null, because there is no
                    // existing item to merge into.
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage item = PBSerializator.Read((Transport.Messages.Responses.Hints.DynamicHintResponseMessage)null, b);
                    ProtoReader.EndSubItem(token, b);
                    list.Add(item);
                }
                while (b.TryReadFieldHeader(fieldNumber));
                // A list that already existed on the object was filled in place, so it is
                // reassigned only when it was freshly created. A second run of field 1 later in
                // the stream appends to the same list rather than replacing it.
                if (list2 != list)
                {
                    a.Hints = list;
                }
            }
            else
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintListResponseMessage dynamicHintListResponseMessage2 = new Transport.Messages.Responses.Hints.DynamicHintListResponseMessage();
                    ProtoReader.NoteObject(dynamicHintListResponseMessage2, b);
                    a = dynamicHintListResponseMessage2;
                }
                // Unknown field numbers are skipped rather than rejected, so a newer sender with
                // extra fields can still be read.
                b.SkipField();
            }
        }
        // Empty input, or input with no fields at all, still yields a fresh default instance
        // rather than null.
        if ((object)a == null)
        {
            Transport.Messages.Responses.Hints.DynamicHintListResponseMessage dynamicHintListResponseMessage3 = new Transport.Messages.Responses.Hints.DynamicHintListResponseMessage();
            ProtoReader.NoteObject(dynamicHintListResponseMessage3, b);
            a = dynamicHintListResponseMessage3;
        }
        return a;
    }

    /// <summary>
    /// Writes a hint: the nested request as field 1, the nullable costs and level as fields 2 to 5
    /// and 7, and the effect description as field 6. Nulls are omitted, so after a round trip they
    /// read back as null and not as 0.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Hints.DynamicHintResponseMessage a, ProtoWriter b)
    {
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Hints.DynamicHintResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Hints.DynamicHintResponseMessage), ((object)a).GetType());
        }
        Transport.Messages.Requests.Hints.DynamicHintRequestMessage request = a.Request;
        if (request != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(request, b);
            Write(request, b);
            ProtoWriter.EndSubItem(token, b);
        }
        // The same nullable local is reused for every int field below, so only the field number
        // and the property read separate one block from the next.
        int? manacost = a.Manacost;
        if (manacost.HasValue)
        {
            int valueOrDefault = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            // WriteInt32 on a varint field encodes a negative value as a ten-byte sign-extended
            // varint, so negative costs take far more space than small positive ones.
            ProtoWriter.WriteInt32(valueOrDefault, b);
        }
        manacost = a.Staminacost;
        if (manacost.HasValue)
        {
            int valueOrDefault2 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(valueOrDefault2, b);
        }
        manacost = a.Expowercost;
        if (manacost.HasValue)
        {
            int valueOrDefault3 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(valueOrDefault3, b);
        }
        manacost = a.Recharge;
        if (manacost.HasValue)
        {
            int valueOrDefault4 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(valueOrDefault4, b);
        }
        Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectMessage = a.ActionEffectMessage;
        if (actionEffectMessage != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(actionEffectMessage, b);
            Write(actionEffectMessage, b);
            ProtoWriter.EndSubItem(token, b);
        }
        manacost = a.Level;
        if (manacost.HasValue)
        {
            int valueOrDefault5 = manacost.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            ProtoWriter.WriteInt32(valueOrDefault5, b);
        }
    }

    /// <summary>
    /// Reads a hint, merging field by field into the object passed in. A field that appears twice
    /// keeps its last value, as in a normal protobuf merge.
    /// </summary>
    private static Transport.Messages.Responses.Hints.DynamicHintResponseMessage Read(Transport.Messages.Responses.Hints.DynamicHintResponseMessage a, ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage, b);
                    a = dynamicHintResponseMessage;
                }
                Transport.Messages.Requests.Hints.DynamicHintRequestMessage request = a.Request;
                // The existing Request is passed down, so a repeated field 1 merges into the
                // earlier request instead of replacing it.
                SubItemToken token = ProtoReader.StartSubItem(b);
                Transport.Messages.Requests.Hints.DynamicHintRequestMessage dynamicHintRequestMessage = PBSerializator.Read(request, b);
                ProtoReader.EndSubItem(token, b);
                Transport.Messages.Requests.Hints.DynamicHintRequestMessage dynamicHintRequestMessage2 = dynamicHintRequestMessage;
                // The nested reader always returns an object, so this check only guards the
                // assignment. A present field 1 always sets Request.
                if (dynamicHintRequestMessage2 != null)
                {
                    a.Request = dynamicHintRequestMessage2;
                }
            }
            else if (num == 2)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage2 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage2, b);
                    a = dynamicHintResponseMessage2;
                }
                // A present field yields a value even when it is 0; the property stays null only
                // when the field never appears.
                int? manacost = new int?(b.ReadInt32());
                a.Manacost = manacost;
            }
            else if (num == 3)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage3 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage3, b);
                    a = dynamicHintResponseMessage3;
                }
                int? manacost2 = new int?(b.ReadInt32());
                a.Staminacost = manacost2;
            }
            else if (num == 4)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage4 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage4, b);
                    a = dynamicHintResponseMessage4;
                }
                int? manacost3 = new int?(b.ReadInt32());
                a.Expowercost = manacost3;
            }
            else if (num == 5)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage5 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage5, b);
                    a = dynamicHintResponseMessage5;
                }
                int? manacost4 = new int?(b.ReadInt32());
                a.Recharge = manacost4;
            }
            else if (num == 6)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage6 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage6, b);
                    a = dynamicHintResponseMessage6;
                }
                Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectMessage = a.ActionEffectMessage;
                SubItemToken token2 = ProtoReader.StartSubItem(b);
                // As with field 1, a repeated field 6 merges into the effect description already
                // read.
                Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectDescriptionMessage = PBSerializator.Read(actionEffectMessage, b);
                ProtoReader.EndSubItem(token2, b);
                Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffectDescriptionMessage2 = actionEffectDescriptionMessage;
                if (actionEffectDescriptionMessage2 != null)
                {
                    a.ActionEffectMessage = actionEffectDescriptionMessage2;
                }
            }
            else if (num == 7)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage7 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage7, b);
                    a = dynamicHintResponseMessage7;
                }
                int? manacost5 = new int?(b.ReadInt32());
                a.Level = manacost5;
            }
            else
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage8 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
                    ProtoReader.NoteObject(dynamicHintResponseMessage8, b);
                    a = dynamicHintResponseMessage8;
                }
                b.SkipField();
            }
        }
        if ((object)a == null)
        {
            Transport.Messages.Responses.Hints.DynamicHintResponseMessage dynamicHintResponseMessage9 = new Transport.Messages.Responses.Hints.DynamicHintResponseMessage();
            ProtoReader.NoteObject(dynamicHintResponseMessage9, b);
            a = dynamicHintResponseMessage9;
        }
        return a;
    }
        /// <summary>
        /// Writes a fight announcement. The plain int fields are always written, even when they are
        /// 0, and the nullable leader fields are written only when set. Field 7 is not used, so the
        /// numbers jump from 6 to 8.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Locations.Arena.FightAnnounce a, ProtoWriter b)
    {
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Locations.Arena.FightAnnounce))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Locations.Arena.FightAnnounce), ((object)a).GetType());
        }
        int id = a.Id;
        // These headers are written unconditionally, so a zero id or type still costs two bytes on
        // the wire and cannot be told apart from an explicit zero.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(id, b);
        int type = a.Type;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(type, b);
        int maxCount = a.MaxCount;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(maxCount, b);
        int? leaderId = a.LeaderId;
        if (leaderId.HasValue)
        {
            int valueOrDefault = leaderId.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(valueOrDefault, b);
        }
        // A null login writes nothing, while an empty string writes a zero-length field and reads
        // back as an empty string, not as null.
        string leaderLogin = a.LeaderLogin;
        if (leaderLogin != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, b);
            ProtoWriter.WriteString(leaderLogin, b);
        }
        string leaderAvatar = a.LeaderAvatar;
        if (leaderAvatar != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, b);
            ProtoWriter.WriteString(leaderAvatar, b);
        }
        // The field number skips 7. Reusing 7 for something else would clash with anything a peer
        // still sends under that number.
        int minLevel = a.MinLevel;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
        ProtoWriter.WriteInt32(minLevel, b);
        int maxLevel = a.MaxLevel;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
        ProtoWriter.WriteInt32(maxLevel, b);
        int timeout = a.Timeout;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
        ProtoWriter.WriteInt32(timeout, b);
        int roundTimeout = a.RoundTimeout;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
        ProtoWriter.WriteInt32(roundTimeout, b);
        int claimType = a.ClaimType;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
        ProtoWriter.WriteInt32(claimType, b);
    }

    /// <summary>
    /// Reads a fight announcement. An int field missing from the input keeps whatever value the
    /// target object already holds, or the constructor default on a new object.
    /// </summary>
    private static Transport.Messages.Responses.Locations.Arena.FightAnnounce Read(Transport.Messages.Responses.Locations.Arena.FightAnnounce a, ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce, b);
                    a = fightAnnounce;
                }
                int id = b.ReadInt32();
                a.Id = id;
            }
            else if (num == 2)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce2 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce2, b);
                    a = fightAnnounce2;
                }
                int type = b.ReadInt32();
                a.Type = type;
            }
            else if (num == 3)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce3 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce3, b);
                    a = fightAnnounce3;
                }
                int maxCount = b.ReadInt32();
                a.MaxCount = maxCount;
            }
            else if (num == 4)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce4 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce4, b);
                    a = fightAnnounce4;
                }
                int? leaderId = new int?(b.ReadInt32());
                a.LeaderId = leaderId;
            }
            else if (num == 5)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce5 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce5, b);
                    a = fightAnnounce5;
                }
                string leaderLogin = b.ReadString();
                // A string read from the wire is not expected to be null here, so this check only
                // keeps a null from overwriting an existing value.
                if (leaderLogin != null)
                {
                    a.LeaderLogin = leaderLogin;
                }
            }
            else if (num == 6)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce6 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce6, b);
                    a = fightAnnounce6;
                }
                string leaderAvatar = b.ReadString();
                if (leaderAvatar != null)
                {
                    a.LeaderAvatar = leaderAvatar;
                }
            }
            else if (num == 8)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce7 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce7, b);
                    a = fightAnnounce7;
                }
                int minLevel = b.ReadInt32();
                a.MinLevel = minLevel;
            }
            else if (num == 9)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce8 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce8, b);
                    a = fightAnnounce8;
                }
                int maxLevel = b.ReadInt32();
                a.MaxLevel = maxLevel;
            }
            else if (num == 10)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce9 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce9, b);
                    a = fightAnnounce9;
                }
                int timeout = b.ReadInt32();
                a.Timeout = timeout;
            }
            else if (num == 11)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce10 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce10, b);
                    a = fightAnnounce10;
                }
                int roundTimeout = b.ReadInt32();
                a.RoundTimeout = roundTimeout;
            }
            else if (num == 12)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce11 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce11, b);
                    a = fightAnnounce11;
                }
                int claimType = b.ReadInt32();
                a.ClaimType = claimType;
            }
            else
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce12 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
                    ProtoReader.NoteObject(fightAnnounce12, b);
                    a = fightAnnounce12;
                }
                b.SkipField();
            }
        }
        if ((object)a == null)
        {
            Transport.Messages.Responses.Locations.Arena.FightAnnounce fightAnnounce13 = new Transport.Messages.Responses.Locations.Arena.FightAnnounce();
            ProtoReader.NoteObject(fightAnnounce13, b);
            a = fightAnnounce13;
        }
        return a;
    }
        /// <summary>
        /// Writes a location reply: the XML text as field 1 when it is non-null, and the Delayed
        /// flag as field 2, which is always written even when it is false.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Locations.LocationResponseMessage a, ProtoWriter b)
    {
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Locations.LocationResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Locations.LocationResponseMessage), ((object)a).GetType());
        }
        string locationXml = a.LocationXml;
        if (locationXml != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            ProtoWriter.WriteString(locationXml, b);
        }
        bool delayed = a.Delayed;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        // A bool goes out as a varint of 0 or 1, so a false value still costs two bytes.
        ProtoWriter.WriteBoolean(delayed, b);
    }

    /// <summary>
    /// Reads a location reply. A missing Delayed field leaves the existing or default value
    /// untouched rather than forcing it to false.
    /// </summary>
    private static Transport.Messages.Responses.Locations.LocationResponseMessage Read(Transport.Messages.Responses.Locations.LocationResponseMessage a, ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage = new Transport.Messages.Responses.Locations.LocationResponseMessage();
                    ProtoReader.NoteObject(locationResponseMessage, b);
                    a = locationResponseMessage;
                }
                string locationXml = b.ReadString();
                if (locationXml != null)
                {
                    a.LocationXml = locationXml;
                }
            }
            else if (num == 2)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage2 = new Transport.Messages.Responses.Locations.LocationResponseMessage();
                    ProtoReader.NoteObject(locationResponseMessage2, b);
                    a = locationResponseMessage2;
                }
                bool delayed = b.ReadBoolean();
                a.Delayed = delayed;
            }
            else
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage3 = new Transport.Messages.Responses.Locations.LocationResponseMessage();
                    ProtoReader.NoteObject(locationResponseMessage3, b);
                    a = locationResponseMessage3;
                }
                b.SkipField();
            }
        }
        if ((object)a == null)
        {
            Transport.Messages.Responses.Locations.LocationResponseMessage locationResponseMessage4 = new Transport.Messages.Responses.Locations.LocationResponseMessage();
            ProtoReader.NoteObject(locationResponseMessage4, b);
            a = locationResponseMessage4;
        }
        return a;
    }
        /// <summary>
        /// Writes a map transition as three always-present ints: source, target and time.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Newmap.Transition a, ProtoWriter b)
    {
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Newmap.Transition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Newmap.Transition), ((object)a).GetType());
        }
        int source = a.Source;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(source, b);
        int target = a.Target;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(target, b);
        int time = a.Time;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(time, b);
    }

    /// <summary>
    /// Reads a transition. Any of the three fields may be absent; each keeps the object's prior
    /// value in that case.
    /// </summary>
    private static Transport.Messages.Responses.Newmap.Transition Read(Transport.Messages.Responses.Newmap.Transition a, ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition, b);
                    a = transition;
                }
                int source = b.ReadInt32();
                a.Source = source;
            }
            else if (num == 2)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition2 = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition2, b);
                    a = transition2;
                }
                int target = b.ReadInt32();
                a.Target = target;
            }
            else if (num == 3)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition3 = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition3, b);
                    a = transition3;
                }
                int time = b.ReadInt32();
                a.Time = time;
            }
            else
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Newmap.Transition transition4 = new Transport.Messages.Responses.Newmap.Transition();
                    ProtoReader.NoteObject(transition4, b);
                    a = transition4;
                }
                b.SkipField();
            }
        }
        if ((object)a == null)
        {
            Transport.Messages.Responses.Newmap.Transition transition5 = new Transport.Messages.Responses.Newmap.Transition();
            ProtoReader.NoteObject(transition5, b);
            a = transition5;
        }
        return a;
    }
        /// <summary>
        /// Writes the move reply as repeated field 1, one nested transition per list entry, in list
        /// order. A null list writes nothing.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage a, ProtoWriter b)
    {
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage), ((object)a).GetType());
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> transitions = a.Transitions;
        if (transitions == null)
        {
            return;
        }
        System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> list = transitions;
        using (System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition>.Enumerator enumerator = list.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Transport.Messages.Responses.Newmap.Transition transition = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(transition, b);
                // The list order is preserved on the wire, and the reader appends items in that
                // same order.
                PBSerializator.Write(transition, b);
                ProtoWriter.EndSubItem(token, b);
            }
        }
    }

    /// <summary>
    /// Reads the move reply. The transitions keep their wire order, and a second run of field 1
    /// appends to the list rather than replacing it.
    /// </summary>
    private static Transport.Messages.Responses.Newmap.BeginMoveResponseMessage Read(Transport.Messages.Responses.Newmap.BeginMoveResponseMessage a, ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Newmap.BeginMoveResponseMessage beginMoveResponseMessage = new Transport.Messages.Responses.Newmap.BeginMoveResponseMessage();
                    ProtoReader.NoteObject(beginMoveResponseMessage, b);
                    a = beginMoveResponseMessage;
                }
                System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> list = a.Transitions;
                System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition> list2 = list;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Transport.Messages.Responses.Newmap.Transition>();
                }
                int fieldNumber = b.FieldNumber;
                do
                {
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    Transport.Messages.Responses.Newmap.Transition item = PBSerializator.Read((Transport.Messages.Responses.Newmap.Transition)null, b);
                    ProtoReader.EndSubItem(token, b);
                    list.Add(item);
                }
                while (b.TryReadFieldHeader(fieldNumber));
                if (list2 != list)
                {
                    a.Transitions = list;
                }
            }
            else
            {
                if ((object)a == null)
                {
                    Transport.Messages.Responses.Newmap.BeginMoveResponseMessage beginMoveResponseMessage2 = new Transport.Messages.Responses.Newmap.BeginMoveResponseMessage();
                    ProtoReader.NoteObject(beginMoveResponseMessage2, b);
                    a = beginMoveResponseMessage2;
                }
                b.SkipField();
            }
        }
        if ((object)a == null)
        {
            Transport.Messages.Responses.Newmap.BeginMoveResponseMessage beginMoveResponseMessage3 = new Transport.Messages.Responses.Newmap.BeginMoveResponseMessage();
            ProtoReader.NoteObject(beginMoveResponseMessage3, b);
            a = beginMoveResponseMessage3;
        }
        return a;
    }
        /// <summary>
        /// Writes the global position. The two ints are written first and always, and the completed
        /// list goes last as repeated field 3.
        /// </summary>
        private static void Write(Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage a, ProtoWriter b)
    {
        if (((object)a).GetType() != (object)typeof(Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage), ((object)a).GetType());
        }
        int rootPosition = a.RootPosition;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(rootPosition, b);
        int position = a.Position;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(position, b);
        System.Collections.Generic.List<long> completed = a.Completed;
        // The early return is only safe because the completed list is the last field written; any
        // field added after it would be skipped whenever the list is null.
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
                // Each long is written as its own unpacked varint with its own tag, so a list of n
                // values costs n headers. For example, three small ids take six bytes.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
                ProtoWriter.WriteInt64(value, b);
            }
        }
    }
}
