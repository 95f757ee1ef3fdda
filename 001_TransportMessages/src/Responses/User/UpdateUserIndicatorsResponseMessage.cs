/*
 * Protobuf-net response contract that wraps a UserIndicatorsMessage together with a 64-bit
 * RegenerationTime. Both are required and are set together by the two-argument constructor.
 */
using ProtoBuf;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class UpdateUserIndicatorsResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public UserIndicatorsMessage Indicators
        {
            get; set;
        }

        /// <summary>
        /// This value is a long, so it can go beyond the range of the int fields inside Indicators.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public long RegenerationTime
        {
            get; set;
        }

        public UpdateUserIndicatorsResponseMessage()
        {
        }

        public UpdateUserIndicatorsResponseMessage(UserIndicatorsMessage indicators, long regenerationTime)
        {
            Indicators = indicators;
            RegenerationTime = regenerationTime;
        }
    }
}
