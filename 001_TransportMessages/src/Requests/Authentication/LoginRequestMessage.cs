/*
 * Login request made of two required strings and a required user id, all set by the three-argument
 * constructor. Two nullable fields are sent only when they hold a value.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
	[ProtoContract]
	public class LoginRequestMessage
	{
		[ProtoMember(1, IsRequired = true)]
		public string GameKey { get; set; }

		[ProtoMember(2, IsRequired = true)]
		public string DeviceIdentificator { get; set; }

		[ProtoMember(3, IsRequired = true)]
		public int UserId { get; set; }

		/// <summary>
		/// A null Debug or Platform leaves its field off the wire, and a reader gets null back when
		/// the field is absent.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public bool? Debug { get; set; }

		[ProtoMember(5, IsRequired = false)]
		public int? Platform { get; set; }

		public LoginRequestMessage() { }
		public LoginRequestMessage(string gameKey, string deviceIdentificator, int userId){
			GameKey = gameKey;
			DeviceIdentificator = deviceIdentificator;
			UserId = userId;
		}
	}
}
