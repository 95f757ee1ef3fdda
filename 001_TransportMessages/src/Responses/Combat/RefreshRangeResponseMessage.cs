/*
 * Sends a list of InventoryRange pairs, each holding a required inventory id and a range value.
 * The outer message has no other fields.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Responses.Combat {
    [ProtoContract]
    public class RefreshRangeResponseMessage {
        
        [ProtoMember(1)]
        public List<InventoryRange> Ranges { get { return ranges; } set { ranges = value; } }
        /// <summary>
        /// Starts empty, so a message with no entries serializes to nothing and deserializes to an
        /// empty list.
        /// </summary>
        private List<InventoryRange> ranges = new List<InventoryRange>();

        public RefreshRangeResponseMessage() {
        }
    }
    
    [ProtoContract]
    public class InventoryRange {
        
        [ProtoMember(1, IsRequired = true)]
        public int InventoryId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int Range { get; set; }

        public InventoryRange() {
        }
        
        public InventoryRange(int inventoryId, int range) {
            InventoryId = inventoryId;
            Range = range;
        }
    }
}
