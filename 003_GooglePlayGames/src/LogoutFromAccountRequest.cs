/*
 * Logs out of the account named by a game key, wrapped once in a text message at construction.
 */
using Transport.Messages.Common;

public class LogoutFromAccountRequest : BaseRequest
{
    private readonly TextMessage _message;

    public LogoutFromAccountRequest(string gameKey) : base(LOGOUT_FROM_ACCOUNT) {
        _message = new TextMessage(gameKey);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
