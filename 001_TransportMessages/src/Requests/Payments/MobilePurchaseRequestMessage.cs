/*
 * Pairs a JSON string with a signature string as one purchase entry; both are marked required and
 * the constructor sets both.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Payments
{
    [ProtoContract]
    public class MobilePurchaseRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string Json { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public string Sign { get; set; }

        public MobilePurchaseRequestMessage()
        {
        }

        public MobilePurchaseRequestMessage(string json, string sign)
        {
            Json = json;
            Sign = sign;
        }
    }
}
