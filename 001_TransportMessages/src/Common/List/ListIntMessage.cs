/*
 * Wraps a list of ints as field 1 for protobuf-net. The list starts empty, so a reader sees an
 * empty list rather than null when no values arrived.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Common.List
{
    [ProtoContract]
    public class ListIntMessage
    {
        /// <summary>
        /// Значение
        /// </summary>
        [ProtoMember(1)]
        public List<int> Value { get { return value; } set { this.value = value; } }
        private List<int> value = new List<int>();

        public ListIntMessage()
        {
        }
    }
}
