/*
 * Carries one long as required field 1, written as a varint even when zero. The serializer uses
 * the parameterless constructor when reading.
 */
using ProtoBuf;

namespace Transport.Messages.Common.Single
{
    [ProtoContract]
    public class SingleLongMessage
    {
        /// <summary>
        /// Значение
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public long Value { get; set; }

        public SingleLongMessage()
        {
        }

        public SingleLongMessage(long value)
        {
            Value = value;
        }
    }
}
