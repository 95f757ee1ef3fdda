/*
 * Protobuf response carrying two required flags and the daily tasks; the task list starts empty,
 * so readers get an empty list rather than null when no tasks arrive.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Transport.Messages.Responses.Gui.Dailytasks
{
    /// <summary>
    /// The daily task list; RequestByButton tells whether the player asked for it from the button.
    /// </summary>
    [ProtoContract]
    public class DailyTaskListResponseMessage
    {
        /// <summary>
        /// IsRequired makes protobuf-net write this flag even when it is false.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public bool CanRefuse { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public bool RequestByButton { get; set; }
        [ProtoMember(3)]
        public List<DailyTaskMessage> DailyTasks
        {
            get { return dailyTasks; }
            set { dailyTasks = value; }
        }
        private List<DailyTaskMessage> dailyTasks = new List<DailyTaskMessage>();

        public DailyTaskListResponseMessage()
        {
        }

        /// <summary>
        /// Sets only the flags; tasks are added to DailyTasks afterwards.
        /// </summary>
        public DailyTaskListResponseMessage(bool canRefuse, bool requestByButton)
        {
            CanRefuse = canRefuse;
            RequestByButton = requestByButton;
        }
    }
}
