/*
 * Reports the outcome of a context action on a thing and the item changes it caused. The first
 * four fields repeat the request's ids with the same numbers and encodings. They are followed by a
 * required Success flag, an optional error text, and two repeated lists: ChangesInSlotsMessage
 * entries for slots and ChangesInTabMessage entries for a tab. Each entry type is its own
 * contract, so the lists are written as nested messages under fields 7 and 8.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.Things.Actions {
    [ProtoContract]
    public class ThingContextActionResponseMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int ButtonId { get; set; }

        
        /// <summary>
        /// ZigZag here matches the request's field 3. A reader that used a plain varint for this
        /// field would read a sent 1 as 2.
        /// </summary>
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int WindowId { get; set; }

        
        [ProtoMember(4, IsRequired = true)]
        public int TabId { get; set; }

        
        /// <summary>
        /// Success is required, so a false outcome is still written explicitly instead of being
        /// left to the default.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public bool Success { get; set; }

        
        [ProtoMember(6, IsRequired = false)]
        public string ErrorMessage { get; set; }

        
        [ProtoMember(7)]
        public List<ChangesInSlotsMessage> ChangesInSlots { get { return changesInSlots; } set { changesInSlots = value; } }
        /// <summary>
        /// Both lists start empty and stay non-null after construction, so readers can iterate them
        /// even when no changes arrived.
        /// </summary>
        private List<ChangesInSlotsMessage> changesInSlots = new List<ChangesInSlotsMessage>();

        
        [ProtoMember(8)]
        public List<ChangesInTabMessage> ChangesInTab { get { return changesInTab; } set { changesInTab = value; } }
        private List<ChangesInTabMessage> changesInTab = new List<ChangesInTabMessage>();

        public ThingContextActionResponseMessage() {
        }
        
        /// <summary>
        /// Leaves ErrorMessage null and both lists empty. These are filled on the instance after
        /// construction.
        /// </summary>
        public ThingContextActionResponseMessage(int id, int buttonId, int windowId, int tabId, bool success) {
            Id = id;
            ButtonId = buttonId;
            WindowId = windowId;
            TabId = tabId;
            Success = success;
        }
    }

    
    /// <summary>
    /// Holds one slot change: the required slot id and IsDressed flag, plus item details in
    /// nullable fields 3 to 9 that are written only when set.
    /// </summary>
    [ProtoContract]
    public class ChangesInSlotsMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int SlotId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public bool IsDressed { get; set; }

        
        [ProtoMember(3, IsRequired = false)]
        public int? InventoryId { get; set; }

        
        [ProtoMember(4, IsRequired = false)]
        public int? ThingId { get; set; }

        
        [ProtoMember(5, IsRequired = false)]
        public int? SubType { get; set; }

        
        [ProtoMember(6, IsRequired = false)]
        public int? Rarity { get; set; }

        
        [ProtoMember(7, IsRequired = false)]
        public string Skin { get; set; }

        
        [ProtoMember(8, IsRequired = false)]
        public string Image { get; set; }

        
        [ProtoMember(9, IsRequired = false)]
        public int? Level { get; set; }

        public ChangesInSlotsMessage() {
        }
        
        public ChangesInSlotsMessage(int slotId, bool isDressed) {
            SlotId = slotId;
            IsDressed = isDressed;
        }
    }

    
    /// <summary>
    /// Holds one tab entry in which all eight fields are required, so each one is written even when
    /// it is zero.
    /// </summary>
    [ProtoContract]
    public class ChangesInTabMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int ThingId { get; set; }

        
        [ProtoMember(3, IsRequired = true)]
        public int SubType { get; set; }

        
        [ProtoMember(4, IsRequired = true)]
        public string Image { get; set; }

        
        [ProtoMember(5, IsRequired = true)]
        public int Rarity { get; set; }

        
        [ProtoMember(6, IsRequired = true)]
        public int Quantity { get; set; }

        
        [ProtoMember(7, IsRequired = true)]
        public int CanUseMask { get; set; }

        
        [ProtoMember(8, IsRequired = true)]
        public int Level { get; set; }

        public ChangesInTabMessage() {
        }
        
        /// <summary>
        /// Takes every field, so an instance built here needs no further assignment before
        /// serialization.
        /// </summary>
        public ChangesInTabMessage(int id, int thingId, int subType, string image, int rarity, int quantity, int canUseMask, int level) {
            Id = id;
            ThingId = thingId;
            SubType = subType;
            Image = image;
            Rarity = rarity;
            Quantity = quantity;
            CanUseMask = canUseMask;
            Level = level;
        }
    }
}
