using System;

using UnityEngine;

public class QuitRequest : BaseRequest
{
    public QuitRequest() : base(NetProtocol.Type.quit_request) {}
    
    /// <summary>
    /// Carries no body; the message type alone is the request.
    /// </summary>
    public override object GenerateMessage() {
        
        return null;
    }
}
