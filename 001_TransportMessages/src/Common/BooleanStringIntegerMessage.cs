/*
 * Protobuf-net contract pairing a success flag with an optional text and an optional integer.
 * Success is always written, while Message and Value go on the wire only when they are set.
 */
using ProtoBuf;

namespace Transport.Messages.Common
{
    [ProtoContract]
    public class BooleanStringIntegerMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public bool Success
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = false)]
        public string Message
        {
            get; set;
        }

        [ProtoMember(3, IsRequired = false)]
        public int? Value
        {
            get; set;
        }

        public BooleanStringIntegerMessage()
        {
        }

        public BooleanStringIntegerMessage(bool success)
        {
            Success = success;
        }
    }
}
