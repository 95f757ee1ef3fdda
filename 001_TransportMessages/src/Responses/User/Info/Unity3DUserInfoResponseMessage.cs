/*
 * Carries a user's profile summary. Id, login, level, avatar, race, gender, class and rank are
 * marked required, the two clan icon fields are optional, and the worn slots arrive as a list of
 * InventorySlotMessage entries under tag 11. The constructor sets the eight required fields; the
 * clan icon fields stay null and the slot list stays empty until they are filled.
 */
using System.Collections.Generic;

using ProtoBuf;


using Transport.Messages.Common.User.Wear;

namespace Transport.Messages.Responses.User.Info
{
    [ProtoContract]
    public class Unity3DUserInfoResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public string Login { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public int Level { get; set; }
        [ProtoMember(4, IsRequired = true)]
        public string Avatar { get; set; }
        [ProtoMember(5, IsRequired = true)]
        public int Race { get; set; }
        [ProtoMember(6, IsRequired = true)]
        public int Gender { get; set; }
        [ProtoMember(7, IsRequired = true)]
        public int ClassId { get; set; }
        [ProtoMember(8, IsRequired = true)]
        public int Rank { get; set; }
        /// <summary>
        /// This string and the nullable int that follows are optional, so while null they are left
        /// off the wire.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public string ClanIcon { get; set; }
        [ProtoMember(10, IsRequired = false)]
        public int? ClanIconCode { get; set; }


        [ProtoMember(11)]
        public List<InventorySlotMessage> Slots
        {
            get { return slots; }
            set { slots = value; }
        }
        /// <summary>
        /// Empty by default, so a user sent with no slots deserializes to an empty list rather than
        /// null.
        /// </summary>
        private List<InventorySlotMessage> slots = new List<InventorySlotMessage>();

        public Unity3DUserInfoResponseMessage()
        {
        }

        public Unity3DUserInfoResponseMessage(int userId, string login, int level, 
               string avatar, int race, int gender, int classId, int rank)
        {
            UserId = userId;
            Login = login;
            Level = level;
            Avatar = avatar;
            Race = race;
            Gender = gender;
            ClassId = classId;
            Rank = rank;
        }
    }
}
