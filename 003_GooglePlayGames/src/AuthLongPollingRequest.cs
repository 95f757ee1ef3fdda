/*
 * Wraps a client id in a single-long message for social auth long polling; GenerateMessage returns
 * the one instance built at construction.
 */
using Transport.Messages.Common;
using Transport.Messages.Common.Single;

public class AuthLongPollingRequest : BaseRequest
{
    private readonly SingleLongMessage _message;

    public AuthLongPollingRequest(long clientId) : base(SOCIAL_AUTH_LONG_POLLING_REQUEST) {
        _message = new SingleLongMessage(clientId);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
