/*
 * Sends the given int as a SingleIntMessage for LEAVE_TOWN_REQUEST. The private field id is
 * separate from the inherited Id property, which holds the request type.
 */
using Transport.Messages.Common.Single;

public class LeaveTownRequest : BaseRequest {
    private int id;

    public LeaveTownRequest(int id) : base(BaseRequest.LEAVE_TOWN_REQUEST) {
        this.id = id;
    }

    public override object GenerateMessage() {
        return new SingleIntMessage(id);
    }
}
