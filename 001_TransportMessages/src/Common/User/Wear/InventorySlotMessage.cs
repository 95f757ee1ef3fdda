/*
 * Describes one equipment slot on the wire. The slot id and image string are marked required,
 * while the three nullable integers are sent only when set.
 */
using ProtoBuf;

namespace Transport.Messages.Common.User.Wear
{
    [ProtoContract]
    public class InventorySlotMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int SlotId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string ImageSkin { get; set; }

        /// <summary>
        /// Nullable with IsRequired false, so null leaves tag 3 off the wire and a reader gets null
        /// rather than zero.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? InventoryId { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public int? Range { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public int? Subtype { get; set; }

        public InventorySlotMessage()
        {
        }

        public InventorySlotMessage(int slotId, string imageSkin)
        {
            SlotId = slotId;
            ImageSkin = imageSkin;
        }
    }
}
