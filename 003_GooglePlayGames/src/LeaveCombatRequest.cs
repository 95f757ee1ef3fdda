/*
 * Sends LEAVE_COMBAT_REQUEST with no data beyond its id, returning a new EmptyMessage on each
 * call.
 */
using System;
using Transport.Messages.Common;

public class LeaveCombatRequest : BaseRequest
{
    public LeaveCombatRequest() : base(BaseRequest.LEAVE_COMBAT_REQUEST) { }

    public override Object GenerateMessage()
    {
        return new EmptyMessage();
    }
}
