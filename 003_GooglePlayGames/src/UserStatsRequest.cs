/// <summary>
/// 0x0150
/// </summary>
public class UserStatsRequest : BaseRequest
{
	public UserStatsRequest() : base(0x0150)
	{
	}

	public override object GenerateMessage()
	{
		// Returns no payload object; code 0x0150 alone identifies the request.
		return null;
	}
}
