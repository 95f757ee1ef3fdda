/*
 * Holds two tab requests. GetTabContentRequest sends a tab id under code 340 (0x154), and
 * GetThingsTabsRequest asks for tabs under code 339 (0x153). Each sets WindowId only when a window
 * is given.
 */
using Transport.Messages.Requests.Things.Thingtabs;

/// <summary>
/// 0x154
/// </summary>
public class GetTabContentRequest : BaseRequest
{
	private int tab;
	private int? window;

	public GetTabContentRequest(int tab, int? window) : base(340)
	{
		this.tab = tab;
		this.window = window;
	}
	public override object GenerateMessage()
	{
		var message = new GetTabContentRequestMessage(tab);
		if (window != null) message.WindowId = window;
		return message;
	}
}

/// <summary>
/// 0x153
/// </summary>
public class GetThingsTabsRequest : BaseRequest
{
	private int? window;

	/// <summary>
	/// Chains to the parameterless constructor, which supplies the base code, and then stores the
	/// window.
	/// </summary>
	public GetThingsTabsRequest(int window) : this()
	{
		this.window = window;
	}
	public  GetThingsTabsRequest() : base(339)
	{

	}
	public override object GenerateMessage()
	{
		var message = new GetThingsTabsByLocationRequestMessage();
		if (window.HasValue) message.WindowId=window;
		return message;
	}
}
