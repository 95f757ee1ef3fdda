/*
 * Sends GLOBALMAP_COMBAT_REQUEST with no data beyond its id, returning a new EmptyMessage on each
 * call.
 */
using Transport.Messages.Common;

public class GlobalMapCombatRequest : BaseRequest {
    public GlobalMapCombatRequest()
        : base(GLOBALMAP_COMBAT_REQUEST) {
    }

    public override object GenerateMessage() {
        return new EmptyMessage();
    }
}
