/*
 * Request that holds the same two required string fields with the same tags as the
 * account-characters request, so both messages have an identical wire layout.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
	[ProtoContract]
	public class SocialAuthorizationStoreGamekeyMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public string GameKey { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public string DeviceIdentificator { get; set; }

        public SocialAuthorizationStoreGamekeyMessage() { }
        public SocialAuthorizationStoreGamekeyMessage(string gameKey, string deviceIdentificator)
        {
            GameKey = gameKey;
            DeviceIdentificator = deviceIdentificator;
        }
    }
}
