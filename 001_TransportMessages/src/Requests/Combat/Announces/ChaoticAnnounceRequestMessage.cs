/*
 * Request carrying four required values as protobuf fields 1 to 4: two time-related ints, a
 * fighter count and an Elite flag.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Combat.Announces
{
    [ProtoContract]
    public class ChaoticAnnounceRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Timeout { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Time { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int FighterCount { get; set; }

        /// <summary>
        /// Because the member is required, false is still written as field 4 rather than dropped as
        /// a default.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public bool Elite { get; set; }

        public ChaoticAnnounceRequestMessage() {}

        /// <summary>
        /// Sets every member, so an object built this way has all four fields ready to serialize.
        /// </summary>
        public ChaoticAnnounceRequestMessage(int timeout, int time, int fighterCount, bool elite)
        {
            Timeout = timeout;
            Time = time;
            FighterCount = fighterCount;
            Elite = elite;
        }
    }
}
