/*
 * Sends the round number as a SingleIntMessage for END_COMBAT_ANIMATION_REQUEST, building a new
 * message on each GenerateMessage call.
 */
using System;
using Transport.Messages.Common.Single;

public class EndCombatAnimationRequest : BaseRequest {
    private readonly Int32 _round;

    public EndCombatAnimationRequest(int round)
        : base(BaseRequest.END_COMBAT_ANIMATION_REQUEST) {
        _round = round;
    }

    public override Object GenerateMessage() {
        return new SingleIntMessage(_round);
    }
}
