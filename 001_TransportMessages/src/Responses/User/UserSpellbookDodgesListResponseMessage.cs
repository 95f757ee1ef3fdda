/*
 * Pairs a required selector integer with a list of ThreeIntMessage items under tag 2; the
 * constructor sets only the selector.
 */
using System.Collections.Generic;

using ProtoBuf;



using Transport.Messages.Common.List;

namespace Transport.Messages.Responses.User
{
    [ProtoContract]
    public class UserSpellbookDodgesListResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int Selector { get; set; }
        [ProtoMember(2)]
        public List<ThreeIntMessage> Items
        {
            get { return items; }
            set { items = value; }
        }
        /// <summary>
        /// Starts empty, so the selector-only constructor gives callers a ready list to add items
        /// to.
        /// </summary>
        private List<ThreeIntMessage> items = new List<ThreeIntMessage>();

        public UserSpellbookDodgesListResponseMessage()
        {
        }

        public UserSpellbookDodgesListResponseMessage(int selector)
        {
            Selector = selector;
        }
    }
}
