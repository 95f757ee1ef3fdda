/*
 * Reports an update about one user with a required id and numeric type, and can embed a full
 * UserRowInfoMessage row.
 */
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Chat {
    [ProtoContract]
    public class GamersUpdateResponseMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int UserId { get; set; }

        
        [ProtoMember(2, IsRequired = true)]
        public int Type { get; set; }

        
        [ProtoMember(3, IsRequired = false)]
        public UserRowInfoMessage UserInfo { get; set; }

        public GamersUpdateResponseMessage() {
        }
        
        /// <summary>
        /// UserInfo stays null here, so the nested row is left out of the output.
        /// </summary>
        public GamersUpdateResponseMessage(int userId, int type) {
            UserId = userId;
            Type = type;
        }
    }
}
