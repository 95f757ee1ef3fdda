/*
 * Protobuf-net response contract for the content of one shop tab. It holds a window id, an
 * optional tab id, a NeedFilterPanel flag and a list of ShopItemMessage entries as repeated field
 * 4.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Shop
{
    [ProtoContract]
    public class ShopTabContentResponseMessage
    {
        /// <summary>
        /// ZigZag keeps small negative ids short on the wire. For example, -2 is encoded as 3 and
        /// fits in a single byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int WindowId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = false)]
        public int? TabId
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public bool NeedFilterPanel
        {
            get; set;
        }

        private List<ShopItemMessage> items = new List<ShopItemMessage>();
        [ProtoMember(4)]
        public List<ShopItemMessage> Items
        {
            get { return items; }
            set { items = value; }
        }

        public ShopTabContentResponseMessage()
        {
        }

        public ShopTabContentResponseMessage(int windowId, bool needFilterPanel)
        {
            WindowId = windowId;
            NeedFilterPanel = needFilterPanel;
        }
    }
}
