/*
 * Wraps a social-network login: the network enum is cast to int and sent with the user id, access
 * token and Unity's device identifier in one message built at construction.
 */
using Transport.Messages.Requests.Authentication;

public class ClientSocialAuthorizationRequest : BaseRequest {
    private readonly ClientSocialAuthorizationRequestMessage _message;

    public ClientSocialAuthorizationRequest(ESocialNetwork network, string uid, string accessToken) :
        base(CLIENT_SOCIAL_AUTHORIZATION_REQUEST) {
        _message = new ClientSocialAuthorizationRequestMessage((int) network, uid, accessToken, UnityEngine.SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
