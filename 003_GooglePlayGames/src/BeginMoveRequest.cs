/*
 * Wraps the int target in a SingleIntMessage for BEGIN_MOVE_REQUEST, creating a new message on
 * each GenerateMessage call.
 */
using Transport.Messages.Common.Single;

public class BeginMoveRequest : BaseRequest {
    private readonly int target;

    public BeginMoveRequest(int target) : base(BEGIN_MOVE_REQUEST) {
        this.target = target;
    }

    public override object GenerateMessage() {
        return new SingleIntMessage(target);
    }
}
