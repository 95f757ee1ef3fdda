using Transport.Messages.Common.Single;

/// <summary>
/// 0xDE
/// </summary>
public class MarketProposalListRequest : BaseRequest
{
	private readonly SingleIntMessage _message;

	/// <summary>
	/// Запрос списка предложений для продажи вещи
	/// </summary>
	/// <param name="thingId">Идентификатор вещи для продажи</param>
	public MarketProposalListRequest(int thingId) : base(0xDE)
	{
		// The thing id is sent as a single int.
		_message = new SingleIntMessage(thingId);
	}
	public override object GenerateMessage() { return _message; }
}
