using Transport.Messages.Common.Single;

/// <summary>
/// 0x015F
/// </summary>
public class GeneralThingHintRequest : BaseRequest
{
	private readonly SingleIntMessage _message;

	/// <summary>
	/// Получение хинта предмета из карты
	/// </summary>
	/// <param name="thingId">ID предмета</param>
	public GeneralThingHintRequest(int thingId) : base(0x015F)
	{
		_message = new SingleIntMessage(thingId);
	}

	public override object GenerateMessage() { return _message; }
}
