/*
 * Sends UnityEngine.SystemInfo.deviceUniqueIdentifier as a TextMessage. The identifier is read
 * once, when the request is constructed, and that message is reused on every GenerateMessage call.
 */
using Transport.Messages.Common;
using UnityEngine;

public class ShowUnityAdsRegistrationRequest : BaseRequest {
    private readonly TextMessage _message;


    public ShowUnityAdsRegistrationRequest() : base(SHOW_UNITY_ADS_REGISTRATION_REQUEST) {
        _message = new TextMessage(UnityEngine.SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
