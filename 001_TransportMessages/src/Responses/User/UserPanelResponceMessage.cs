/*
 * Protobuf-net response contract in which only Cash, a nested UserCashMessage, is required. Login,
 * avatar, level and the two experience values are optional and are written only when set.
 */
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class UserPanelResponceMessage
    {
        [ProtoMember(1, IsRequired = false)]
        public string Login
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = false)]
        public string Avatar
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = false)]
        public int? Level
        {
            get; set;
        }

        /// <summary>
        /// Exp and NextLevelExp are longs while Level is an int, so experience totals can go beyond
        /// the int range.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public long? Exp
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = false)]
        public long? NextLevelExp
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = true)]
        public UserCashMessage Cash
        {
            get; set;
        }

        public UserPanelResponceMessage()
        {
        }

        public UserPanelResponceMessage(UserCashMessage cash)
        {
            Cash = cash;
        }
    }
}
