/*
 * Sends the client's version id as one int under code 0x0176. The message is built in the
 * constructor and reused by every GenerateMessage call.
 */
using Transport.Messages.Common.Single;

/// <summary>
///0x0176
/// </summary>
public class ClientVersionCheckRequest : BaseRequest
{
    private readonly SingleIntMessage _message;
    
    public ClientVersionCheckRequest(int versionId) : base(0x0176)
    {
        _message = new SingleIntMessage(versionId);
    }
    
    public override object GenerateMessage() { return _message; }
}
