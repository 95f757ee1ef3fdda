/*
 * Asks for a context hint by hint type and id, together with the window it is for and an optional
 * sub-id.
 */
using ProtoBuf;

namespace Transport.Messages.Requests.Common.Hints
{
    [ProtoContract]
    public class ContextHintRequestMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int HintType { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// ZigZag encoding keeps negative window values short: -1 encodes as 1 and takes one byte,
        /// where a plain varint would take ten.
        /// </summary>
        [ProtoMember(3, IsRequired = true, DataFormat = DataFormat.ZigZag)]
        public int ContextWindow { get; set; }

        [ProtoMember(4, IsRequired = false)]
        public int? SubId { get; set; }

        public ContextHintRequestMessage()
        { }

        /// <summary>
        /// Leaves SubId null, so it is not sent unless a caller sets it afterwards.
        /// </summary>
        public ContextHintRequestMessage(int hintType, int id, int contextWindow)
        {
            HintType = hintType;
            Id = id;
            ContextWindow = contextWindow;
        }
    }
}
