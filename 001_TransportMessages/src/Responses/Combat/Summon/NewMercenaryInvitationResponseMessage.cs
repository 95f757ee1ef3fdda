/*
 * Protobuf-net response contract with an invitation id, the text of the Invitator field and an Own
 * flag, all three required.
 */
using ProtoBuf;

namespace Transport.Messages.Responses.Combat.Summon
{
    [ProtoContract]
    public class NewMercenaryInvitationResponseMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public int InvitationId
        {
            get; set;
        }

        [ProtoMember(2, IsRequired = true)]
        public string Invitator
        {
            get; set;
        }

        /// <summary>
        /// Because Own is required, it is written even when false, so the receiver always gets an
        /// explicit value.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public bool Own
        {
            get; set;
        }

        public NewMercenaryInvitationResponseMessage()
        {
        }

        public NewMercenaryInvitationResponseMessage(int invitationId, string invitator, bool own)
        {
            InvitationId = invitationId;
            Invitator = invitator;
            Own = own;
        }
    }
}
