/*
 * Wraps a login by internal account name and password, adding Unity's device identifier and the
 * stay-logged flag; the message is built once and returned by every GenerateMessage call.
 */
using UnityEngine;
using Transport.Messages.Requests.Authentication;

public class AuthorizationByInternalAccountRequest : BaseRequest
{
    private readonly AuthorizationByInternalAccountRequestMessage _message;

    public AuthorizationByInternalAccountRequest(string account, string password, bool stayLogged) : base(AUTHORIZATION_BY_INTERNAL_ACCOUNT_REQUEST) {
        _message = new AuthorizationByInternalAccountRequestMessage(account, password, SystemInfo.deviceUniqueIdentifier) { StayLogged = stayLogged };
    }

    public override object GenerateMessage() {
        return _message;
    }
}
