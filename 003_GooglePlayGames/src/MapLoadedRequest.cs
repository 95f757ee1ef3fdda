/// <summary>
/// 0x8
/// </summary>
public class MapLoadedRequest : BaseRequest
{
    public MapLoadedRequest() : base(0x8)
    {
    }
    public override object GenerateMessage()
    {
        // Returns no payload object; code 0x8 alone identifies the request.
        return null;
    }
}
