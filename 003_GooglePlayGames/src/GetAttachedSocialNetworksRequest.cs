/*
 * Asks which social networks are attached; GenerateMessage returns null, so the request has no
 * message object.
 */
using System;
using UnityEngine;
using Transport.Messages.Common;

public class GetAttachedSocialNetworksRequest : BaseRequest
{
    
    public GetAttachedSocialNetworksRequest() : base(GET_ATTACHED_SOCIAL_NETWORKS_REQUEST) {}
    
    public override object GenerateMessage() {
        return null;
    }
}
