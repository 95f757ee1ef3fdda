/// <summary>
/// 0xD5
/// </summary>
public class RepartitionClassMasteriesRequest : BaseRequest
{
    public RepartitionClassMasteriesRequest() : base(0xD5)
    {
    }
    public override object GenerateMessage()
    {
        // Returns no payload object; code 0xD5 alone identifies the request.
        return null;
    }
}
