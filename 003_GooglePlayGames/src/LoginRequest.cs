/*
 * Logs a character in by game key and user id, adding Unity's device identifier and the platform
 * from Unity3DHelper.GetCurrentPlatform(), built once at construction.
 */
using UnityEngine;
using Transport.Messages.Requests.Authentication;

public class LoginRequest : BaseRequest
{
    private readonly LoginRequestMessage _message;

    public LoginRequest(string gameKey, int userId) : base(LOGIN_REQUEST) {
        _message = new LoginRequestMessage(gameKey, SystemInfo.deviceUniqueIdentifier, userId) { Platform = Unity3DHelper.GetCurrentPlatform() };
    }

    public override object GenerateMessage() {
        return _message;
    }
}
