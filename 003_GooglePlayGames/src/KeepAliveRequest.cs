/// <summary>
/// 0x017A
/// </summary>
public class KeepAliveRequest : BaseRequest
{
	public KeepAliveRequest() : base(0x017A)
	{
	}
	public override object GenerateMessage()
	{
		// Returns null, so this request sends no payload object, only its code.
		return null;
	}
}
