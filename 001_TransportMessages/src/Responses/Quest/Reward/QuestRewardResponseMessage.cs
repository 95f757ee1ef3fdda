/*
 * Describes a quest reward made of experience, cash as a nested message, reward items, and an
 * optional quest id and name.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Quest.Reward
{
    [ProtoContract]
    public class QuestRewardResponseMessage
    {
        /// <summary>
        /// QuestId and Name are optional and stay null after the constructor, so a reward can be
        /// sent without naming its quest.
        /// </summary>
        [ProtoMember(1, IsRequired = false)]
        public int? QuestId { get; set; }

        [ProtoMember(2, IsRequired = false)]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int Experience { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public UserCashMessage Cash { get; set; }

        /// <summary>
        /// Items reuses DialogDescriptionItemMessage and starts empty, so a reward without items
        /// sends no entries.
        /// </summary>
        [ProtoMember(5)]
        public List<DialogDescriptionItemMessage> Items { get; set; } = new List<DialogDescriptionItemMessage>();

        public QuestRewardResponseMessage()
        { }

        public QuestRewardResponseMessage(int experience, UserCashMessage cash)
        {
            Experience = experience;
            Cash = cash;
        }
    }
}
