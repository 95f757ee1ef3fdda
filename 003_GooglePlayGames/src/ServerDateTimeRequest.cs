/// <summary>
/// 0x0136
/// </summary>
public class ServerDateTimeRequest : BaseRequest
{
	public ServerDateTimeRequest() : base(0x0136)
	{
	}
	public override object GenerateMessage()
	{
		// Returns no payload object; code 0x0136 alone identifies the request.
		return null;
	}
}
