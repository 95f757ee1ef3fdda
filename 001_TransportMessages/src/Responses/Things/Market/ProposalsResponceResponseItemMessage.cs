/*
 * Describes one market offer: the content id, seller id and login, quantity, price as a nested
 * UserCashMessage and a single-slot flag, all marked required, plus an optional wear value. The
 * constructor sets only the six required members.
 */
using ProtoBuf;

using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Things.Market
{
    [ProtoContract]
    public class ProposalsResponceResponseItemMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int MarketContentId { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public int SellerId { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public string SellerLogin { get; set; }
        [ProtoMember(4, IsRequired = true)]
        public int Quantity { get; set; }
        [ProtoMember(5, IsRequired = true)]
        public UserCashMessage Price { get; set; }
        /// <summary>
        /// Required bool, so false is still written to the wire.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public bool SingleSlot { get; set; }
        /// <summary>
        /// Nullable and optional: it stays null after the constructor and is omitted from the wire
        /// until it is set.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public int? Wear { get; set; }

        public ProposalsResponceResponseItemMessage()
        {
        }

        public ProposalsResponceResponseItemMessage(int marketContentId, 
            int sellerId, string sellerLogin, int quantity, UserCashMessage price, 
            bool singleSlot)
        {
            MarketContentId = marketContentId;
            SellerId = sellerId;
            SellerLogin = sellerLogin;
            Quantity = quantity;
            Price = price;
            SingleSlot = singleSlot;
        }
    }
}
