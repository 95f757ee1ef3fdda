/*
 * Reports a count of free class skills and three separate lists of UserMasteryMessage entries for
 * masteries, class masteries and available class masteries.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class UserAvailableMasteryResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int FreeClassSkills { get; set; }

        [ProtoMember(2)]
        public List<UserMasteryMessage> Masteries { get; set; } = new List<UserMasteryMessage>();

        [ProtoMember(3)]
        public List<UserMasteryMessage> ClassMasteries { get; set; } = new List<UserMasteryMessage>();

        [ProtoMember(4)]
        public List<UserMasteryMessage> AvailableClassMasteries { get; set; } = new List<UserMasteryMessage>();

        public UserAvailableMasteryResponseMessage()
        { }

        /// <summary>
        /// Only the count is set here; the three lists start empty and each one is filled on its
        /// own.
        /// </summary>
        public UserAvailableMasteryResponseMessage(int freeClassSkills)
        {
            FreeClassSkills = freeClassSkills;
        }
    }
}
