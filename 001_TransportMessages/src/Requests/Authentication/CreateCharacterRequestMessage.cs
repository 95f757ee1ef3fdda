/*
 * Protobuf-net request contract carrying the choices for a new character together with a login, a
 * game key and a device identifier. All six fields are required, so the numeric ones are written
 * even when zero.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
    [ProtoContract]
    public class CreateCharacterRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int RaceId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public string Login
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = true)]
        public int Gender
        {
            get; set;
        }

        [ProtoMember(4, IsRequired = true)]
        public int ClassId
        {
            get; set;
        }

        [ProtoMember(5, IsRequired = true)]
        public string GameKey
        {
            get; set;
        }

        [ProtoMember(6, IsRequired = true)]
        public string DeviceIdentificator
        {
            get; set;
        }

        public CreateCharacterRequestMessage()
        {

        }

        /// <summary>
        /// Assigns every field in tag order. The string arguments are stored as given, with no
        /// check for null or empty text.
        /// </summary>
        public CreateCharacterRequestMessage(int raceId, string login, int gender,
                                             int classId, string gameKey, string deviceIdentificator)
        {
            RaceId = raceId;
            Login = login;
            Gender = gender;
            ClassId = classId;
            GameKey = gameKey;
            DeviceIdentificator = deviceIdentificator;
        }
    }
}
