/*
 * Tells the client how much cash is missing and in which currency, with the amount held as a
 * float.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Payments
{
    [ProtoContract]
    public class InsufficientCashResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Currency { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public float InsufficientCash { get; set; }

        public InsufficientCashResponseMessage()
        {}

        /// <summary>
        /// Both values are stored unchanged, and nothing here checks that the amount is positive.
        /// </summary>
        public InsufficientCashResponseMessage(int currency, float insufficientCash)
        {
            Currency = currency;
            InsufficientCash = insufficientCash;
        }
    }
}
