/*
 * Pairs a game key with Unity's device identifier in a social-authorization store message built
 * once at construction and returned by every GenerateMessage call.
 */
using Transport.Messages.Requests.Authentication;

public class SocialAuthorizationStoreGamekeyRequest : BaseRequest
{
    private readonly SocialAuthorizationStoreGamekeyMessage _message;

    public SocialAuthorizationStoreGamekeyRequest(string gamekey) : base(SOCIAL_AUTHORIZATION_STORE_GAMEKEY) {
        _message = new SocialAuthorizationStoreGamekeyMessage(gamekey, UnityEngine.SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
