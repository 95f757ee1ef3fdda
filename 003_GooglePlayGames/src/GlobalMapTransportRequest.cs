/*
 * Sends GLOBAL_MAP_TRANSPORT_REQUEST with a new EmptyMessage on each call. The class has no access
 * modifier, so it is internal to its assembly.
 */
using Transport.Messages.Common;

class GlobalMapTransportRequest : BaseRequest {
    public GlobalMapTransportRequest()
        : base(GLOBAL_MAP_TRANSPORT_REQUEST) {
    }

    public override object GenerateMessage() {
        return new EmptyMessage();
    }

}
