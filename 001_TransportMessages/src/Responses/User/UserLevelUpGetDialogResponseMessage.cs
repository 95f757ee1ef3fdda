/*
 * Describes a level-up dialog with the level, dialog type and selected class, seven optional
 * attribute values, and two mastery lists, one forced and one selectable.
 */
using System.Collections.Generic;
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class UserLevelUpGetDialogResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Level { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int DialogType { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public int SelectedClass { get; set; }

        /// <summary>
        /// The seven D-prefixed members are nullable, so each is written only when set; null and
        /// zero differ on the wire, because a zero value is still sent.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int? DStrength { get; set; }

        [ProtoMember(5, IsRequired = false)]
        public int? DDexterity { get; set; }

        [ProtoMember(6, IsRequired = false)]
        public int? DConstitution { get; set; }

        [ProtoMember(7, IsRequired = false)]
        public int? DIntelligence { get; set; }

        [ProtoMember(8, IsRequired = false)]
        public int? DWisdom { get; set; }

        [ProtoMember(9, IsRequired = false)]
        public int? DLuck { get; set; }

        [ProtoMember(10, IsRequired = false)]
        public int? DReaction { get; set; }

        /// <summary>
        /// ForceMasteries and SelectableMasteries are separate lists; both start empty, and nothing
        /// here stops one entry from appearing in both.
        /// </summary>
        [ProtoMember(11)]
        public List<UserMasteryMessage> ForceMasteries { get; set; } = new List<UserMasteryMessage>();

        [ProtoMember(12)]
        public List<UserMasteryMessage> SelectableMasteries { get; set; } = new List<UserMasteryMessage>();

        public UserLevelUpGetDialogResponseMessage()
        { }

        /// <summary>
        /// Sets only the three required members; the attribute values stay null and the lists stay
        /// empty.
        /// </summary>
        public UserLevelUpGetDialogResponseMessage(int level, int dialogType, int selectedClass)
        {
            Level = level;
            DialogType = dialogType;
            SelectedClass = selectedClass;
        }
    }
}
