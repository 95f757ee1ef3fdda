/*
 * Returns the consume results of several purchases, with one ConsumePurchaseResponseMessage entry
 * for each.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Payments.Playmarket
{
    [ProtoContract]
    public class ConsumePurchasesResponseMessage
    {
        [ProtoMember(1)]
        public List<ConsumePurchaseResponseMessage> Items { get; set; } = new List<ConsumePurchaseResponseMessage>();
    }
}
