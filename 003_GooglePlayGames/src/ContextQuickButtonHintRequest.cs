/*
 * Requests a quick-button hint under code 0x017F. Unlike the dynamic hint requests, it assigns
 * SubId even when that value is null.
 */
using Transport.Messages.Requests.Common.Hints;

public class ContextQuickButtonHintRequest : BaseRequest
{
	private readonly ContextHintRequestMessage _message;

	public ContextQuickButtonHintRequest(EHintType type, int id, int? subId, EThingContextWindow contextWindow) : base(0x017F)
	{
		_message = new ContextHintRequestMessage((int) type, id, (int) contextWindow)
		{
			SubId = subId
		};
	}

	public override object GenerateMessage() { return _message; }
}
