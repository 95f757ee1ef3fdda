/*
 * Protobuf response pairing a required thing id with the proposal items for it; the items list
 * starts empty rather than null.
 */
using System.Collections.Generic;

using ProtoBuf;

namespace Transport.Messages.Responses.Things.Market
{
    /// <summary>
    /// The market's proposals for one thing.
    /// </summary>
    [ProtoContract]
    public class ProposalsResponceResponseMessage
    {
        /// <summary>
        /// Required, so it is written even when the id is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int ThingId { get; set; }
        [ProtoMember(3)]
        public List<ProposalsResponceResponseItemMessage> Items
        {
            get { return items; }
            set { items = value; }
        }
        private List<ProposalsResponceResponseItemMessage> items = new List<ProposalsResponceResponseItemMessage>();

        public ProposalsResponceResponseMessage()
        {
        }
    }
}
