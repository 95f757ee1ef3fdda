/// <summary>
/// 0x0089
/// </summary>
public class UserMasteryRequest : BaseRequest
{
	public UserMasteryRequest() : base(0x0089)
	{
	}

	public override object GenerateMessage()
	{
		// Returns no payload object; code 0x0089 alone identifies the request.
		return null;
	}
}
