/*
 * Carries one bool as required field 1, so protobuf-net writes it even when false instead of
 * dropping the default value.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
    [ProtoContract]
    public class SingleBoolMessage
    {
        /// <summary>
        /// Значение
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public bool Value { get; set; }

        public SingleBoolMessage()
        {
        }

        public SingleBoolMessage(bool value)
        {
            Value = value;
        }
    }
}
