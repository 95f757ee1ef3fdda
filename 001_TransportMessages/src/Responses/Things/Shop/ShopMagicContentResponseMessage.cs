/*
 * Lists the spells of one shop tab: the response carries a tab number, a window id and a list of
 * ShopMagicContentResponseItem entries, each with costs, price, rarity, phase, side, an action
 * effect and optional class requirements. The price and the action effect are messages of their
 * own, serialized inside each item.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Things.Shop
{
    [ProtoContract]
    public class ShopMagicContentResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int TabNumber { get; set; }

        /// <summary>
        /// WindowId uses ZigZag, the same encoding as ContextHintRequestMessage.ContextWindow, so
        /// negative ids stay short on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int WindowId { get; set; }

        [ProtoMember(3)]
        public List<ShopMagicContentResponseItem> Items { get; set; } = new List<ShopMagicContentResponseItem>();

        public ShopMagicContentResponseMessage()
        { }

        public ShopMagicContentResponseMessage(int tabNumber, int windowId)
        {
            TabNumber = tabNumber;
            WindowId = windowId;
        }
    }

    [ProtoContract]
    public class ShopMagicContentResponseItem
    {
        [ProtoMember(1, IsRequired = true)]
        public int SpellId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int ManaCost { get; set; }

        /// <summary>
        /// CanUse is an integer, not a flag, so it can carry more than two values.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int CanUse { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public UserCashMessage Price { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public int Rarity { get; set; }

        [ProtoMember(6, IsRequired = true)]
        public int Phase { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public int Side { get; set; }

        [ProtoMember(8, IsRequired = true)]
        public ActionEffectDescriptionMessage ActionEffect { get; set; }

        /// <summary>
        /// The two class requirements are nullable; the constructor leaves them null, and in that
        /// case neither is written.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public int? RequiredClass { get; set; }

        [ProtoMember(10, IsRequired = false)]
        public int? RequiredMinClassLevel { get; set; }

        public ShopMagicContentResponseItem()
        { }

        /// <summary>
        /// Takes every required member, so an item built here lacks only the optional class
        /// requirements.
        /// </summary>
        public ShopMagicContentResponseItem(int spellId, int manaCost, int canUse, UserCashMessage price, int rarity, int phase, int side, ActionEffectDescriptionMessage actionEffect)
        {
            SpellId = spellId;
            ManaCost = manaCost;
            CanUse = canUse;
            Price = price;
            Rarity = rarity;
            Phase = phase;
            Side = side;
            ActionEffect = actionEffect;
        }
    }
}
