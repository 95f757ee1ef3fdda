/*
 * Describes one mastery entry by mastery, skill and skill level, and it is reused in the mastery
 * lists of the user response messages.
 */
using ProtoBuf;

namespace Transport.Messages.Common.User
{
    [ProtoContract]
    public class UserMasteryMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int MasteryId { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int SkillId { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int SkillLevel { get; set; }

        public UserMasteryMessage()
        { }

        public UserMasteryMessage(int masteryId, int skillId, int skillLevel)
        {
            MasteryId = masteryId;
            SkillId = skillId;
            SkillLevel = skillLevel;
        }
    }
}
