/*
 * Sends the user id as a SingleIntMessage for GET_STATE_GROUPS_ON_USER_REQUEST, building a new
 * message on each GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class GetStateGroupsOnUserRequest : BaseRequest
{
	private readonly Int32 _userId;

	public GetStateGroupsOnUserRequest(Int32 userId)
		: base(GET_STATE_GROUPS_ON_USER_REQUEST) 
	{
		_userId = userId;
	}

	public override Object GenerateMessage()
	{
		return new SingleIntMessage(_userId);
	}
}
