/*
 * Login request with the account, password and device identifier as required fields 1 to 3, plus
 * an optional StayLogged flag as field 4.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
    [ProtoContract]
    public class AuthorizationByInternalAccountRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string Account { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string Password { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public string DeviceIdentificator { get; set; }

        /// <summary>
        /// Nullable, so leaving it null keeps field 4 out of the stream; the three-argument
        /// constructor leaves it null.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public bool? StayLogged { get; set; }

        /// <summary>
        /// The serializer creates the object through this constructor and then fills the members
        /// from the stream.
        /// </summary>
        public AuthorizationByInternalAccountRequestMessage() {}

        public AuthorizationByInternalAccountRequestMessage(string account, string password, string deviceIdentificator)
        {
            Account = account;
            Password = password;
            DeviceIdentificator = deviceIdentificator;
        }
    }
}
