/*
 * Sends GLOBALMAP_ACTION_REQUEST with no data beyond its id, returning a new EmptyMessage on each
 * call.
 */
using Transport.Messages.Common;

public class GlobalMapActionRequest : BaseRequest {
    public GlobalMapActionRequest()
        : base(GLOBALMAP_ACTION_REQUEST) {
    }

    public override object GenerateMessage() {
        return new EmptyMessage();
    }
}
