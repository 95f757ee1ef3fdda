/*
 * Sends the announce id as a SingleIntMessage for FIGHT_JOIN_REQUEST, building a new message on
 * each GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class FightJoinRequest : BaseRequest
{
	private readonly Int32 _announceId;

    public FightJoinRequest(Int32 announceId)
		: base(FIGHT_JOIN_REQUEST)
	{	
		_announceId = announceId;
	}

	public override Object GenerateMessage()
	{
		return new SingleIntMessage(_announceId);
	}
}
