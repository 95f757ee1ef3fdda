using UnityEngine;
using Transport.Messages.Requests.Authentication;

public class AuthorizationByInternalAccountRequest : BaseRequest
{
    private readonly AuthorizationByInternalAccountRequestMessage _message;

    /// <summary>
    /// Sends the device id together with the credentials; StayLogged is passed to the server.
    /// </summary>
    public AuthorizationByInternalAccountRequest(string account, string password, bool stayLogged) : base(NetProtocol.Type.authorization_by_intenal_account_request) {
        _message = new AuthorizationByInternalAccountRequestMessage(account, password, SystemInfo.deviceUniqueIdentifier) { StayLogged = stayLogged };
    }

    public override object GenerateMessage() {
        return _message;
    }
}
