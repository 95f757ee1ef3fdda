/*
 * Describes one player row for protobuf-net. User id, login and level are required and always
 * written, while every other property is nullable or a string and is left out of the message while
 * null. Field numbers, not source order, define the wire layout, so Race and Gender keep numbers
 * 12 and 13 even though they are declared before fields 4 to 11.
 */
using ProtoBuf;

namespace Transport.Messages.Common.User {
    /// <summary>
    /// Базовая информация об игроке
    /// </summary>
    [ProtoContract]
    public class UserRowInfoMessage {
        
        /// <summary>
        /// ИД пользователя
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }

        
        /// <summary>
        /// Логин
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public string Login { get; set; }

        
        /// <summary>
        /// Уровень
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public int Level { get; set; }

        
        /// <summary>
        /// Numbers 12 and 13 sit above 11 in the numbering. Renumbering either would make readers
        /// on each side disagree about which value is which.
        /// </summary>
        [ProtoMember(12, IsRequired = false)]
        public int? Race { get; set; }

        
        [ProtoMember(13, IsRequired = false)]
        public int? Gender { get; set; }

        
        [ProtoMember(4, IsRequired = false)]
        public string ClanIcon { get; set; }

        
        [ProtoMember(5, IsRequired = false)]
        public int? ClanIconCode { get; set; }

        
        [ProtoMember(6, IsRequired = false)]
        public int? ClassId { get; set; }

        
        [ProtoMember(7, IsRequired = false)]
        public string RightsIcon { get; set; }

        
        [ProtoMember(8, IsRequired = false)]
        public bool? Vip { get; set; }

        
        [ProtoMember(9, IsRequired = false)]
        public bool? Dealer { get; set; }

        
        [ProtoMember(10, IsRequired = false)]
        public bool? IsAway { get; set; }

        
        [ProtoMember(11, IsRequired = false)]
        public int? Rank { get; set; }

        
        [ProtoMember(14, IsRequired = false)]
        public string Avatar { get; set; }

        public UserRowInfoMessage() {
        }
        
        /// <summary>
        /// Fills only the three required fields. The optional ones stay null and add no bytes until
        /// set.
        /// </summary>
        public UserRowInfoMessage(int userId, string login, int level) {
            UserId = userId;
            Login = login;
            Level = level;
        }
    }
}
