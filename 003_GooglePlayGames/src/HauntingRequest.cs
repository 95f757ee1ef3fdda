/*
 * Sends a user id for HAUNTING_REQUEST. The SingleIntMessage is created once in the constructor,
 * and the same instance is returned on every call.
 */
using System;
using Transport.Messages.Common.Single;

public class HauntingRequest : BaseRequest {
	private readonly SingleIntMessage _message;

	public HauntingRequest(int userId) : base(HAUNTING_REQUEST) {
		_message = new SingleIntMessage(userId);
	}

	public override Object GenerateMessage() {
		return _message;
	}
}
