/*
 * Protobuf-net contract for one shop entry. A nested GeneralThingInfoMessage and an int CanUse are
 * required, while a UserCashMessage price, a quantity, a shop item id and a notification icon are
 * optional. ShopTabContentResponseMessage carries a list of these entries.
 */
using ProtoBuf;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

namespace Transport.Messages.Responses.Things.Shop
{
    [ProtoContract]
    public class ShopItemMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public GeneralThingInfoMessage ThingInfo
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int CanUse
        {
            get; set;
        }

        /// <summary>
        /// Unlike BlacksmithInventoryItemMessage.SellPrice, this price is optional and is left out
        /// of the stream while null.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public UserCashMessage Price
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = false)]
        public int? Quantity
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public int? ShopItemId
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = false)]
        public int? NotificationIcon
        {
            get; set;
        }

        public ShopItemMessage()
        {
        }

        public ShopItemMessage(GeneralThingInfoMessage thingInfo, int canUse)
        {
            ThingInfo = thingInfo;
            CanUse = canUse;
        }
    }
}
