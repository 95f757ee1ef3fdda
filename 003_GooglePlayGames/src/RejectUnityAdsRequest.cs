/*
 * Sends the caller's int for REJECT_UNITY_ADS_REGISTRATION_REQUEST. The SingleIntMessage is built
 * once in the constructor and the same instance is returned on every call.
 */
using System;
using Transport.Messages.Common.Single;

public class RejectUnityAdsRequest : BaseRequest {

    private readonly SingleIntMessage _message;

    public RejectUnityAdsRequest(Int32 requestId) : base(REJECT_UNITY_ADS_REGISTRATION_REQUEST) {
        _message = new SingleIntMessage(requestId);
    }

    public override object GenerateMessage() {
        return _message;
    }

}
