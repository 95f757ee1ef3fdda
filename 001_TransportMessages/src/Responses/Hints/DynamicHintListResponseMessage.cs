/*
 * Returns a list of dynamic hints; the list starts empty, so a response with no hints sends no
 * entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Transport.Messages.Responses.Hints
{
    [ProtoContract]
    public class DynamicHintListResponseMessage
    {
        [ProtoMember(1)]
        public List<DynamicHintResponseMessage> Hints { get; set; } = new List<DynamicHintResponseMessage>();
    }
}
