/*
 * Carries a required day number together with a list of visible thing ids, which is sent as one
 * integer per element.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Transport.Messages.Responses.Gui.Logon.Chests
{
    [ProtoContract]
    public class LogonContinuosDayResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Day { get; set; }

        [ProtoMember(2)]
        public List<int> VisibleThingIds
        {
            get { return visibleThingIds; }
            set { visibleThingIds = value; }
        }
        /// <summary>
        /// Still an empty list after the day-only constructor, so callers can add ids to it
        /// directly.
        /// </summary>
        private List<int> visibleThingIds = new List<int>();

        public LogonContinuosDayResponseMessage()
        {
        }

        public LogonContinuosDayResponseMessage(int day)
        {
            Day = day;
        }
    }
}
