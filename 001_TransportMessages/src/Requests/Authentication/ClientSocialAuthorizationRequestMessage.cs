/*
 * Request message carrying a social network id, user id, access token and device identifier for
 * sign-in; all four members are marked required.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
    [ProtoContract]
    public class ClientSocialAuthorizationRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int SocialNetworkId { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public string Uid { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public string AccessToken { get; set; }
        [ProtoMember(4, IsRequired = true)]
        public string DeviceIdentificator { get; set; }

        public ClientSocialAuthorizationRequestMessage()
        {
        }

        /// <summary>
        /// Sets all four required members, so a message built this way needs nothing more assigned
        /// before it is serialized.
        /// </summary>
        public ClientSocialAuthorizationRequestMessage(int socialNetworkId, string uid, string accessToken, string deviceIdentificator)
        {
            SocialNetworkId = socialNetworkId;
            Uid = uid;
            AccessToken = accessToken;
            DeviceIdentificator = deviceIdentificator;
        }
    }
}
