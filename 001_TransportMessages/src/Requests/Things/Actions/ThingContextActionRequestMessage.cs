/*
 * Carries a context action on a thing. Four required ids identify it, while quantity, a nested
 * cash message and a single-lot flag are optional and skipped while null.
 */
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Requests.Things.Actions {
    [ProtoContract]
    public class ThingContextActionRequestMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int Id { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int ButtonId { get; set; }

        
        /// <summary>
        /// WindowId is the only id here that uses ZigZag, so a window id of -1 encodes as 1 in one
        /// byte instead of ten. The response message uses the same encoding for its field 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int WindowId { get; set; }

        
        [ProtoMember(4, IsRequired = true)]
        public int TabId { get; set; }

        
        [ProtoMember(5, IsRequired = false)]
        public int? Quantity { get; set; }

        
        [ProtoMember(6, IsRequired = false)]
        public UserCashMessage Cash { get; set; }

        
        [ProtoMember(7, IsRequired = false)]
        public bool? SingleLot { get; set; }

        public ThingContextActionRequestMessage() {
        }
        
        public ThingContextActionRequestMessage(int id, int buttonId, int windowId, int tabId) {
            Id = id;
            ButtonId = buttonId;
            WindowId = windowId;
            TabId = tabId;
        }
    }
}
