/*
 * Sends the device identifier from UnityEngine.SystemInfo as a TextMessage for the ads reward id.
 * The identifier is read once at construction and the same message is returned on every call.
 */
using Transport.Messages.Common;
using UnityEngine;

public class UnityAdsGetRewardRequest : BaseRequest {
    private readonly TextMessage _message;


    public UnityAdsGetRewardRequest() : base(UNITY3D_GET_UNITY_ADS_REWARD_REQUEST) {
        _message = new TextMessage(UnityEngine.SystemInfo.deviceUniqueIdentifier);
    }

    public override object GenerateMessage() {
        return _message;
    }
}
