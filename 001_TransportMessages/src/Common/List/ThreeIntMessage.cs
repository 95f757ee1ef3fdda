/*
 * Holds three integers under tags 1 to 3; IsRequired makes protobuf-net write each value even when
 * it is zero.
 */
using ProtoBuf;

namespace Transport.Messages.Common.List
{
    [ProtoContract]
    public class ThreeIntMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Value1 { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public int Value2 { get; set; }
        [ProtoMember(3, IsRequired = true)]
        public int Value3 { get; set; }

        /// <summary>
        /// Parameterless constructor that protobuf-net can call to create the instance before it
        /// fills the fields.
        /// </summary>
        public ThreeIntMessage()
        {
        }

        public ThreeIntMessage(int value1, int value2, int value3)
        {
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
        }
    }
}
