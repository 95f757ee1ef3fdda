/*
 * Protobuf-net response contracts for the details of one quest, with NPC-related fields. QuestId
 * and Status are required, while the text fields and the trailing ids and cost are optional. A
 * list of MonsterCounterMessage entries is nested as repeated field 8, and each entry pairs a Name
 * with a Counter and a Max, all required.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Quest.Faces
{
    [ProtoContract]
    public class NpcFaceDetailResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int QuestId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int Status
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = false)]
        public string Name
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = false)]
        public string Desc
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public string Avatar
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = false)]
        public string QuestName
        {
            get; set;
        }

        [ProtoMember(7, IsRequired = false)]
        public string Goal
        {
            get; set;
        }

        /// <summary>
        /// Initialized when the object is created, so the list is empty rather than null after
        /// construction or after reading a stream with no counters. Protobuf-net appends each
        /// received entry to it.
        /// </summary>
        private List<MonsterCounterMessage> counters = new List<MonsterCounterMessage>(); 
        [ProtoMember(8)]
        public List<MonsterCounterMessage> Counters
        {
            get { return counters; }
            set { counters = value; }
        }

        /// <summary>
        /// Tags 9 to 11 are nullable and are left out while null. The two-argument constructor
        /// leaves them unset, along with the strings.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public int? TransferCost
        {
            get; set;
        }

        [ProtoMember(10, IsRequired = false)]
        public int? NpcLocation
        {
            get; set;
        }

        [ProtoMember(11, IsRequired = false)]
        public int? NpcId
        {
            get; set;
        }

        public NpcFaceDetailResponseMessage()
        {
        }

        public NpcFaceDetailResponseMessage(int questId, int status)
        {
            QuestId = questId;
            Status = status;
        }

    }

    [ProtoContract]
    public class MonsterCounterMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string Name
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public int Counter
        {
            get; set;
        }

        /// <summary>
        /// Nothing ties Counter to Max. For example, Counter 3 with Max 10 and Counter 12 with Max
        /// 10 are both written as given.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int Max
        {
            get; set;
        }

        public MonsterCounterMessage()
        {

        }

        public MonsterCounterMessage(string name, int counter, int max)
        {
            Name = name;
            Counter = counter;
            Max = max;
        }

    }
}
