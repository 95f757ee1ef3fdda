/*
 * Answers with a required NeedHorn flag that is written even when false, an optional horn count
 * left out while null, and a list of player rows of type UserRowInfoMessage.
 */
using ProtoBuf;
using System.Collections.Generic;
using Transport.Messages.Common.User;

namespace Transport.Messages.Responses.Combat.Summon {
    [ProtoContract]
    public class MercenaryListResponceMessage {
        
        [ProtoMember(1, IsRequired = true)]
        public bool NeedHorn { get; set; }

        
        [ProtoMember(2, IsRequired = false)]
        public int? HornCount { get; set; }

        
        [ProtoMember(3)]
        public List<UserRowInfoMessage> Users { get { return users; } set { users = value; } }
        private List<UserRowInfoMessage> users = new List<UserRowInfoMessage>();

        public MercenaryListResponceMessage() {
        }
        
        /// <summary>
        /// HornCount stays null and Users stays empty until they are assigned or filled.
        /// </summary>
        public MercenaryListResponceMessage(bool needHorn) {
            NeedHorn = needHorn;
        }
    }
}
