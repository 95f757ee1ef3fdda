/*
 * Wraps a plain pair of integers under tags 1 and 2, and both are written even when they are zero.
 */
using ProtoBuf;

namespace Transport.Messages.Common.List
{
    [ProtoContract]
    public class TwoIntMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Value1 { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Value2 { get; set; }

        /// <summary>
        /// The parameterless constructor lets the serializer create the object before it sets the
        /// values.
        /// </summary>
        public TwoIntMessage()
        { }

        public TwoIntMessage(int value1, int value2)
        {
            Value1 = value1;
            Value2 = value2;
        }
    }
}
