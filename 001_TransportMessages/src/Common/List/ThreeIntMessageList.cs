/*
 * Protobuf wrapper of ThreeIntMessage items in field 1; Item has no default list, so may be null.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

namespace Transport.Messages.Common.List
{
    [Serializable]
    [ProtoContract]
    public class ThreeIntMessageList
    {
        [ProtoMember(1)]
        public List<ThreeIntMessage> Item { get; set; }
    }
}
