/*
 * Requests the client UID with an empty message created once and returned by every GenerateMessage
 * call.
 */
using Transport.Messages.Common;

public class GetClientUIDRequest : BaseRequest
{
    private readonly EmptyMessage _message;

    public GetClientUIDRequest() : base(GET_CLIENT_UID_REQUEST) {
        _message = new EmptyMessage();
    }

    public override object GenerateMessage() {
        return _message;
    }
}
