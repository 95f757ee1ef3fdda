/*
 * Arena fight announcement with the id, type, maximum count, level bounds, timeouts and claim type
 * as required ints, plus an optional leader id, login and avatar. The constructor sets the
 * required members and leaves the leader fields null.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Locations.Arena
{
    [ProtoContract]
    public class FightAnnounce
    {
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Type { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int MaxCount { get; set; }

        /// <summary>
        /// The leader fields are nullable, so an announce can be sent without any leader filled in.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int? LeaderId { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public string LeaderLogin { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public string LeaderAvatar { get; set; }

        /// <summary>
        /// Field numbers jump from 6 to 8. Tags identify members on the wire, so the existing
        /// numbers must keep their meaning for compatibility.
        /// </summary>
        [ProtoMember(8, IsRequired = true)]
        public int MinLevel { get; set; }

        [ProtoMember(9, IsRequired = true)]
        public int MaxLevel { get; set; }

        [ProtoMember(10, IsRequired = true)]
        public int Timeout{ get; set; }

        [ProtoMember(11, IsRequired = true)]
        public int RoundTimeout { get; set; }

        [ProtoMember(12, IsRequired = true)]
        public int ClaimType { get; set; }

        public FightAnnounce() { }

        /// <summary>
        /// Sets the eight required members in the order of their field numbers.
        /// </summary>
        public FightAnnounce(int id, int type, int maxCount, int minLevel, int maxLevel, int timeout, int roundTimeout, int claimType)
        {
            Id = id;
            Type = type;
            MaxCount = maxCount;
            MinLevel = minLevel;
            MaxLevel = maxLevel;
            Timeout = timeout;
            RoundTimeout = roundTimeout;
            ClaimType = claimType;
        }

    }
}
