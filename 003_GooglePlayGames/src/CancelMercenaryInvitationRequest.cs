/*
 * Sends CANCEL_MERCENARY_INVITATION_REQUEST with no payload; default(Object) is null, so
 * GenerateMessage returns null.
 */
using System;

public class CancelMercenaryInvitationRequest : BaseRequest {
	public CancelMercenaryInvitationRequest() : base(CANCEL_MERCENARY_INVITATION_REQUEST) {}

	public override Object GenerateMessage() {
		return default(Object);
	}
}
