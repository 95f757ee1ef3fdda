/*
 * Carries two lists of TwoIntMessage entries, preview items under tag 1 and current chest items
 * under tag 2.
 */
using System.Collections.Generic;

using ProtoBuf;

using Transport.Messages.Common.List;

namespace Transport.Messages.Responses.Gui.Logon.Chests
{
    [ProtoContract]
    public class GetDailyRewardResponseMessage
    {
        [ProtoMember(1)]
        public List<TwoIntMessage> PreviewItems
        {
            get { return previewItems; }
            set { previewItems = value; }
        }
        /// <summary>
        /// Both lists start empty, so each one reads as empty rather than null when its tag is
        /// absent from the wire.
        /// </summary>
        private List<TwoIntMessage> previewItems = new List<TwoIntMessage>();

        [ProtoMember(2)]
        public List<TwoIntMessage> CurrentChestItems
        {
            get { return currentChestItems; }
            set { currentChestItems = value; }
        }
        private List<TwoIntMessage> currentChestItems = new List<TwoIntMessage>();

        public GetDailyRewardResponseMessage()
        {
        }
    }
}
