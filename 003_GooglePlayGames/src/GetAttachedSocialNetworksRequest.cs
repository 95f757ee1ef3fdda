using System;
using UnityEngine;
using Transport.Messages.Common;

public class GetAttachedSocialNetworksRequest : BaseRequest
{
    
    public GetAttachedSocialNetworksRequest() : base(NetProtocol.Type.get_attached_social_networks_request) {}
    
    /// <summary>
    /// Carries no body; the message type alone is the request.
    /// </summary>
    public override object GenerateMessage() {
        return null;
    }
}
