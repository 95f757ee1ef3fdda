/*
 * Wraps a list of purchase entries into one request, with each entry encoded as a nested message
 * under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Requests.Payments
{
    [ProtoContract]
    public class MobileConsumePurchasesRequestMessage
    {
        [ProtoMember(1)]
        public List<MobilePurchaseRequestMessage> Items
        {
            get { return items; }
            set { items = value; }
        }
        /// <summary>
        /// Initialised empty, so deserializing a message with no entries gives an empty list.
        /// </summary>
        private List<MobilePurchaseRequestMessage> items = new List<MobilePurchaseRequestMessage>();

        public MobileConsumePurchasesRequestMessage()
        {
        }
    }
}
