/*
 * Sends an invitation id for JOIN_MERCENARY_INVITATION_REQUEST. The SingleIntMessage is created
 * once in the constructor, and the same instance is returned on every GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class JoinMercenaryInvitationRequest : BaseRequest {
    private readonly SingleIntMessage _message;

    public JoinMercenaryInvitationRequest(Int32 invitationId) : base(JOIN_MERCENARY_INVITATION_REQUEST) {
        _message = new SingleIntMessage(invitationId);
    }

    public override Object GenerateMessage() {
        return _message;
    }
}
