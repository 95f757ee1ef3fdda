/*
 * Quit request whose GenerateMessage returns null instead of a message.
 */
using System;

using UnityEngine;

public class QuitRequest : BaseRequest
{
    public QuitRequest() : base(QUIT_REQUEST) {}
    
    public override object GenerateMessage() {
        
        return null;
    }
}
