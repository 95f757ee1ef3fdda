/*
 * Announces a new combat round with its number, time, round type and three time-unit counts, all
 * as required int fields 1 to 6. The full constructor sets every member, and the empty one lets
 * the serializer build the object before filling it.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Combat
{
    [ProtoContract]
    public class NewRoundResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int RoundNum { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Time { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int RoundType { get; set; }

        /// <summary>
        /// Because these counts are required, a zero count is still written rather than dropped.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public int MovementTimeUnits { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int ActionTimeUnits { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public int MaxTimeUnits { get; set; }

        public NewRoundResponseMessage() { }

        public NewRoundResponseMessage(int roundNum, int time, int roundType, int movementTimeUnits, int actionTimeUnits, int maxTimeUnits)
        {
            RoundNum = roundNum;
            Time = time;
            RoundType = roundType;
            MovementTimeUnits = movementTimeUnits;
            ActionTimeUnits = actionTimeUnits;
            MaxTimeUnits = maxTimeUnits;
        }
    }
}
