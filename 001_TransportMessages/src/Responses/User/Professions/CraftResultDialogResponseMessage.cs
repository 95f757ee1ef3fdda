/*
 * Reports the outcome of crafting: the number of tries and the number of items created, both
 * required, plus a list of dialog item descriptions under tag 3.
 */
using System.Collections.Generic;

using ProtoBuf;

using Transport.Messages.Common.Descriptions.Dialogs;

namespace Transport.Messages.Responses.User.Professions
{
    [ProtoContract]
    public class CraftResultDialogResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int TryCount { get; set; }
        [ProtoMember(2, IsRequired = true)]
        public int SuccessCreatedCount { get; set; }
        [ProtoMember(3)]
        public List<DialogDescriptionItemMessage> DialogItems
        {
            get { return dialogItems; }
            set { dialogItems = value; }
        }
        /// <summary>
        /// Starts empty, and the two-argument constructor does not touch it, so callers add entries
        /// afterward.
        /// </summary>
        private List<DialogDescriptionItemMessage> dialogItems = new List<DialogDescriptionItemMessage>();

        public CraftResultDialogResponseMessage()
        {
        }

        public CraftResultDialogResponseMessage(int tryCount, int successCreatedCount)
        {
            TryCount = tryCount;
            SuccessCreatedCount = successCreatedCount;
        }
    }
}
