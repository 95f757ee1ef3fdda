/*
 * Sums up a finished combat with the required winning team number plus lists of participant
 * results, items and wear-warning inventory entries. Each list is written as repeated nested
 * messages under its own field number.
 */
using ProtoBuf;
using System.Collections.Generic;
using Transport.Messages.Common.Descriptions.Dialogs;

namespace Transport.Messages.Responses.Combat {
    [ProtoContract]
    public class CombatResultResponseMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public int WinnerTeam { get; set; }

        
        [ProtoMember(2)]
        public List<CombatParticipantResultMessage> Participants { get { return participants; } set { participants = value; } }
        /// <summary>
        /// Each list is initialized empty, so it is non-null after construction. An empty list adds
        /// nothing to the output and reads back empty.
        /// </summary>
        private List<CombatParticipantResultMessage> participants = new List<CombatParticipantResultMessage>();

        
        [ProtoMember(3)]
        public List<DialogDescriptionItemMessage> Items { get { return items; } set { items = value; } }
        private List<DialogDescriptionItemMessage> items = new List<DialogDescriptionItemMessage>();

        
        [ProtoMember(4)]
        public List<DialogDescriptionItemMessage> WearWarningInventory { get { return wearWarningInventory; } set { wearWarningInventory = value; } }
        private List<DialogDescriptionItemMessage> wearWarningInventory = new List<DialogDescriptionItemMessage>();

        public CombatResultResponseMessage() {
        }
        
        /// <summary>
        /// Only the winner is set here. The three lists start empty and can be filled in place
        /// through their getters.
        /// </summary>
        public CombatResultResponseMessage(int winnerTeam) {
            WinnerTeam = winnerTeam;
        }
    }
}
