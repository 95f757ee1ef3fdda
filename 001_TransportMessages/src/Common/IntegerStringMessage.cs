/*
 * Protobuf-net contract carrying a required integer and an optional text. The integer is written
 * even when it is zero, and Message is left out while it is null.
 */
using ProtoBuf;

namespace Transport.Messages.Common
{
    [ProtoContract]
    public class IntegerStringMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Value
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = false)]
        public string Message
        {
            get; set;
        }

        public IntegerStringMessage()
        {
        }

        public IntegerStringMessage(int value)
        {
            Value = value;
        }


    }
}
