/*
 * Sends the summoned user's id for MERCENARY_INVITATION_REQUEST. The SingleIntMessage is built
 * once in the constructor and reused on every GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class MercenaryInvitationRequest : BaseRequest {
	private readonly SingleIntMessage _message;

	public MercenaryInvitationRequest(int summonUserId) : base(MERCENARY_INVITATION_REQUEST) {
		_message = new SingleIntMessage(summonUserId);
	}

	public override Object GenerateMessage() {
		return _message;
	}
}
