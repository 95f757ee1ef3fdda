/*
 * Carries an integer key paired with a list of integers as a protobuf-net message, the key under
 * tag 1 and the list under tag 2.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Transport.Messages.Common.List
{
    [ProtoContract]
    public class KeyListIntMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Key { get; set; }

        [ProtoMember(2)]
        public List<int> Value
        {
            get { return value; }
            set { this.value = value; }
        }
        /// <summary>
        /// Starts as an empty list, so a message without tag 2 on the wire still deserializes to an
        /// empty list rather than null.
        /// </summary>
        private List<int> value = new List<int>();

        public KeyListIntMessage()
        {

        }

        public KeyListIntMessage(int key)
        {
            Key = key;
        }
    }
}
