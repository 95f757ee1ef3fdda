/*
 * Defines the daily task progress response, a list of task entries under tag 1. Each entry carries
 * its id, its current and maximum counter, an optional new-task flag and two optional rewards: a
 * thing reward nested as ThingRewardMessage and a currency reward as TwoIntMessage. The optional
 * members are nullable or reference types, so any unset one is left off the wire.
 */
using System.Collections.Generic;

using ProtoBuf;

using Transport.Messages.Common.List;

namespace Transport.Messages.Responses.Gui.Dailytasks
{
    [ProtoContract]
    public class DailyTasksProgressResponseMessage
    {
        [ProtoMember(1)]
        public List<DailyTaskMessage> ProgressTasks
        {
            get { return progressTasks; }
            set { progressTasks = value; }
        }
        /// <summary>
        /// Starts empty, so a response with no tasks still yields a non-null list.
        /// </summary>
        private List<DailyTaskMessage> progressTasks = new List<DailyTaskMessage>();

        public DailyTasksProgressResponseMessage()
        {
        }
    }

    [ProtoContract]
    public class DailyTaskMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int TaskId { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public int Counter { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public int MaxCounter { get; set; }
        [ProtoMember(4, IsRequired = false)]
        public bool? NewTask { get; set; }
        /// <summary>
        /// Optional reference: null means no thing reward and leaves tag 5 off the wire.
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public ThingRewardMessage ThingReward { get; set; }
        [ProtoMember(6, IsRequired = false)]
        public TwoIntMessage CurrencyReward { get; set; }

        public DailyTaskMessage()
        {
        }

        public DailyTaskMessage(int taskId, int counter, int maxCounter)
        {
            TaskId = taskId;
            Counter = counter;
            MaxCounter = maxCounter;
        }
    }

    [ProtoContract]
    public class ThingRewardMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int ThingId { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public string Image { get; set; }
        /// <summary>
        /// Nullable, so a reward sent without a quantity reads back as null rather than zero.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public int? Quantity { get; set; }

        public ThingRewardMessage()
        {
        }

        public ThingRewardMessage(int thingId, string image)
        {
            ThingId = thingId;
            Image = image;
        }
    }
}
