/*
 * Protobuf-net contract pairing a nested GeneralThingInfoMessage with a list of
 * BlacksmithInventoryItemMessage entries. BlacksmithContentResponseMessage holds a list of these.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

namespace Transport.Messages.Responses.Things.Shop
{
    [ProtoContract]
    public class BlacksmithThingItemMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public GeneralThingInfoMessage Thing
        {
            get; set;
        }

        /// <summary>
        /// Initialized together with the object, so it reads back as an empty list, not null, when
        /// no inventories are sent.
        /// </summary>
        private List<BlacksmithInventoryItemMessage> inventories = new List<BlacksmithInventoryItemMessage>();
        [ProtoMember(2)]
        public List<BlacksmithInventoryItemMessage> Inventories
        {
            get { return inventories; }
            set { inventories = value; }
        }

        public BlacksmithThingItemMessage()
        {
        }

        public BlacksmithThingItemMessage(GeneralThingInfoMessage thing)
        {
            Thing = thing;
        }
    }
}
