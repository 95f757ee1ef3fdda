/*
 * Gives hint data for one inventory item: a required inventory id and two mask values, then
 * nullable extras. The extras include parameter deltas as GeneralThingInfoParamsMessage, a sell
 * price message, and a repeated list of TwoIntMessage component counts. Null optional fields and
 * an empty list add nothing to the serialized output.
 */
using ProtoBuf;
using System.Collections.Generic;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

namespace Transport.Messages.Responses.Things.Thinginfo.Contextinfo {
    [ProtoContract]
    public class ContextInventoryThingHintResponseMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int InventoryId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int CanUseMask { get; set; }

        
        [ProtoMember(3, IsRequired = true)]
        public int ActionMask { get; set; }

        
        [ProtoMember(4, IsRequired = false)]
        public int? Wear { get; set; }

        
        [ProtoMember(5, IsRequired = false)]
        public bool? Bound { get; set; }

        
        [ProtoMember(6, IsRequired = false)]
        public bool? ClanThing { get; set; }

        
        [ProtoMember(7, IsRequired = false)]
        public long? RemoveTime { get; set; }

        
        [ProtoMember(8, IsRequired = false)]
        public int? PrescriptionResultThingCanUse { get; set; }

        
        /// <summary>
        /// The nested parameters use ZigZag for most stats, so negative deltas stay compact.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public GeneralThingInfoParamsMessage ParamDeltas { get; set; }

        
        [ProtoMember(10, IsRequired = false)]
        public UserCashMessage SellPrice { get; set; }

        
        [ProtoMember(11)]
        public List<TwoIntMessage> ComponentsCount { get { return componentsCount; } set { componentsCount = value; } }
        private List<TwoIntMessage> componentsCount = new List<TwoIntMessage>();

        public ContextInventoryThingHintResponseMessage() {
        }
        
        /// <summary>
        /// Sets the three required fields. The seven nullable fields stay null and the component
        /// list stays empty.
        /// </summary>
        public ContextInventoryThingHintResponseMessage(int inventoryId, int canUseMask, int actionMask) {
            InventoryId = inventoryId;
            CanUseMask = canUseMask;
            ActionMask = actionMask;
        }
    }
}
