using Transport.Messages.Common;

public class GetClientUIDRequest : BaseRequest
{
    private readonly EmptyMessage _message;

    /// <summary>
    /// Sends an empty message rather than none.
    /// </summary>
    public GetClientUIDRequest() : base(NetProtocol.Type.client_uid_request) {
        _message = new EmptyMessage();
    }

    public override object GenerateMessage() {
        return _message;
    }
}
