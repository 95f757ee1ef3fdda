/*
 * Reports market price limits: a maximum quantity and three cash values (minimum, current and
 * maximum), each a nested UserCashMessage. All four are marked required, and the constructor sets
 * every one of them.
 */
using ProtoBuf;

using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Things.Market
{
    [ProtoContract]
    public class MarketPriceRestrictionMessage
    {
        /// <summary>
        /// Written even when zero, because IsRequired is true.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int MaxQuantity { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public UserCashMessage MinPrice { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public UserCashMessage CurrentPrice { get; set; }
        [ProtoMember(4, IsRequired = true)]
        public UserCashMessage MaxPrice { get; set; }

        public MarketPriceRestrictionMessage()
        {
        }

        public MarketPriceRestrictionMessage(int maxQuantity, 
            UserCashMessage minPrice, UserCashMessage currentPrice, UserCashMessage maxPrice)
        {
            MaxQuantity = maxQuantity;
            MinPrice = minPrice;
            CurrentPrice = currentPrice;
            MaxPrice = maxPrice;
        }
    }
}
