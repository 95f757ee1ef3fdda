/*
 * Protobuf-net response contract for one tab, holding a tab number, a window id and a list of
 * BlacksmithThingItemMessage entries nested as repeated field 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Things.Shop
{
    [ProtoContract]
    public class BlacksmithContentResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int TabNumber
        {
            get; set;
        }

        /// <summary>
        /// ZigZag encoding keeps negative ids short: -1 takes one byte instead of ten. Both ends
        /// must use the same format for this tag.
        /// </summary>
        [ProtoMember(2, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int WindowId
        {
            get; set;
        }

        private List<BlacksmithThingItemMessage> things = new List<BlacksmithThingItemMessage>();
        [ProtoMember(3)]
        public List<BlacksmithThingItemMessage> Things
        {
            get { return things; }
            set { things = value; }
        }

        public BlacksmithContentResponseMessage()
        {
        }

        public BlacksmithContentResponseMessage(int tabNumber, int windowId)
        {
            TabNumber = tabNumber;
            WindowId = windowId;
        }
    }
}
