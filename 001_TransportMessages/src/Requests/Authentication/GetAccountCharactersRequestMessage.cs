/*
 * Request that carries two strings, both tagged required so that protobuf-net writes them even
 * when they are empty. The serializer builds an instance with the parameterless constructor, and
 * the second constructor sets both fields.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Authentication
{
    [ProtoContract]
    public class GetAccountCharactersRequestMessage
    {

        [ProtoMember(1, IsRequired = true)]
        public string GameKey { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string DeviceIdentificator { get; set; }

        public GetAccountCharactersRequestMessage(){ }
        public GetAccountCharactersRequestMessage(string gameKey, string deviceIdentificator)
        {
            GameKey = gameKey;
            DeviceIdentificator = deviceIdentificator;
        }
    }
}
