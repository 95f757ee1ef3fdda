/*
 * Reports, for one purchase keyed by its SKU string, whether consuming it succeeded.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Payments.Playmarket
{
    [ProtoContract]
    public class ConsumePurchaseResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string Sku { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public bool Result { get; set; }

        public ConsumePurchaseResponseMessage()
        {}

        /// <summary>
        /// Both members are required, so a false result is still written explicitly.
        /// </summary>
        public ConsumePurchaseResponseMessage(string sku, bool result)
        {
            Sku = sku;
            Result = result;
        }
    }
}
