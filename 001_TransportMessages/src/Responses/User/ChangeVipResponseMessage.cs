/*
 * Protobuf-net response contract pairing a Vip flag with a MaxCharge value. Both are required, so
 * false and zero are still written.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class ChangeVipResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public bool Vip
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int MaxCharge
        {
            get; set;
        }

        public ChangeVipResponseMessage()
        {
        }

        public ChangeVipResponseMessage(bool vip, int maxCharge)
        {
            Vip = vip;
            MaxCharge = maxCharge;
        }
    }
}
