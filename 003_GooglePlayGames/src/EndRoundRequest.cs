/*
 * Sends END_TURN_REQUEST with the round number as a SingleIntMessage, building a new one on each
 * GenerateMessage call.
 */
using System;

using Transport.Messages.Common.Single;


public class EndRoundRequest : BaseRequest {
    private readonly Int32 _round;

    public EndRoundRequest(int round)
        : base(END_TURN_REQUEST) {

        _round = round;
    }

    public override Object GenerateMessage() {

        return new SingleIntMessage(_round);
    }

}
