/*
 * Request message for attaching a social network account, carrying a network number, an attach
 * identifier, a device identifier and an optional password.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
    [ProtoContract]
    public class AttachSocialNetworkRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Network { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public string AttachIdentificator { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public string DeviceIdentificator { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays null and is left off the wire unless it
        /// is assigned separately.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public string EmailAccountPassword { get; set; }

        public AttachSocialNetworkRequestMessage()
        {
        }

        public AttachSocialNetworkRequestMessage(int network, string attachIdentificator, string deviceIdentificator)
        {
            Network = network;
            AttachIdentificator = attachIdentificator;
            DeviceIdentificator = deviceIdentificator;
        }
    }
}
