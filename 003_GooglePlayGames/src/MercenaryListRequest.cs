/*
 * Sends MERCENARY_LIST_REQUEST carrying only its id, returning a new EmptyMessage on each call.
 */
using System;
using Transport.Messages.Common;

public class MercenaryListRequest : BaseRequest {
	public MercenaryListRequest() : base(MERCENARY_LIST_REQUEST) {}

	public override Object GenerateMessage() {
		return new EmptyMessage();
	}
}
