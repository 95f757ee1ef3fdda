/*
 * Wraps a request to attach a social network or email account; the message is built once, with the
 * network cast to int and Unity's device identifier.
 */
using System;
using Transport.Messages.Requests.Authentication;

internal class AttachSocialNetworkRequest : BaseRequest {
    private readonly AttachSocialNetworkRequestMessage _message;

    public AttachSocialNetworkRequest(ESocialNetwork network, string attachIdentificator, 
        string emailAccountPassword = null): base(ATTACH_SOCIAL_NETWORK_REQUEST) {
        _message = new AttachSocialNetworkRequestMessage((int)network, attachIdentificator, UnityEngine.SystemInfo.deviceUniqueIdentifier);
        // The password is set only for email accounts; other networks leave it unset.
        if (network == ESocialNetwork.EMAIL_ACCOUNT) {
            _message.EmailAccountPassword = emailAccountPassword;
        }
    }

    public override object GenerateMessage() {
        return _message;
    }
}
