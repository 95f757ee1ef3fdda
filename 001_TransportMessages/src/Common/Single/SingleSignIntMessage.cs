/*
 * Carries one int as field 1 with ZigZag encoding, where -1 becomes 1 and 1 becomes 2, so its
 * bytes are not interchangeable with SingleIntMessage's.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
    [ProtoContract]
    public class SingleSignIntMessage
    {
        /// <summary>
        /// Значение
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int Value { get; set; }

        public SingleSignIntMessage()
        {
        }

        public SingleSignIntMessage(int value)
        {
            Value = value;
        }
    }
}
