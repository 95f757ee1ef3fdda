/*
 * Carries one string as a protobuf-net message; Value travels as field 1, and the empty
 * constructor lets the serializer create the object.
 */
using ProtoBuf;

namespace Transport.Messages.Common
{
    [ProtoContract]
    public class TextMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public string Value { get; set; }

        public TextMessage() { }

        public TextMessage(string value)
        {
            Value = value;
        }
    }
}
