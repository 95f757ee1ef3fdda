/*
 * Protobuf-net contract for one inventory entry of a blacksmith item. It holds an inventory id, a
 * quantity, a CanUse value and a sell price given as a nested UserCashMessage, all required.
 */
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Things.Shop
{
    [ProtoContract]
    public class BlacksmithInventoryItemMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int InventoryId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int Quantity
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public int CanUse
        {
            get; set;
        }

        /// <summary>
        /// The price reuses UserCashMessage, so only the currencies set inside it are written, and
        /// a receiver reads null for the others.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public UserCashMessage SellPrice
        {
            get; set;
        }

        public BlacksmithInventoryItemMessage()
        {
        }

        public BlacksmithInventoryItemMessage(int inventoryId, int quantity, int canUse, UserCashMessage sellPrice)
        {
            InventoryId = inventoryId;
            Quantity = quantity;
            CanUse = canUse;
            SellPrice = sellPrice;
        }
    }
}
