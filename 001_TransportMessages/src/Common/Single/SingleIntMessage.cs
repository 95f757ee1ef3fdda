/*
 * Carries one int as required field 1 in plain varint form, where a negative value takes ten bytes
 * on the wire, unlike in SingleSignIntMessage.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
    [ProtoContract]
    public class SingleIntMessage
    {
        /// <summary>
        /// Значение
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int Value { get; set; }

        public SingleIntMessage()
        {
        }

        public SingleIntMessage(int value)
        {
            Value = value;
        }
    }
}
