/*
 * Sends email account creation with the same account and password message type as internal-account
 * login, plus Unity's device identifier and no stay-logged flag, built once at construction.
 */
using UnityEngine;
using Transport.Messages.Requests.Authentication;

public class CreateEmailAccountUnity3DRequest : BaseRequest
{
    private readonly AuthorizationByInternalAccountRequestMessage _message;

    public CreateEmailAccountUnity3DRequest(string account, string password) : base(CREATE_EMAIL_ACCOUNT_UNITY3D_REQUEST) {
        _message = new AuthorizationByInternalAccountRequestMessage(account, password, SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
