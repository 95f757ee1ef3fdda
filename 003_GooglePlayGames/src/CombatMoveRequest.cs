/*
 * Sends a move for the given round to cell (x, y). The constructor takes round first, and each
 * GenerateMessage call builds a new message with the same order.
 */
using Transport.Messages.Requests.Combat.Actions;


public class CombatMoveRequest : BaseRequest {
    int x, y, round;
    public CombatMoveRequest(int round, int x, int y)
        : base(COMBAT_MOVE_REQUEST) {
            this.round = round;
            this.x = x;
            this.y = y;
    }


    public override object GenerateMessage() {
        return new CombatMoveRequestMessage(round, x, y);
    }
}
