using Transport.Messages.Requests.Common.Hints;

/// <summary>
/// 0x0160
/// </summary>
public class ContextThingHintRequest : BaseRequest
{
	private readonly ContextHintRequestMessage _message;

	/// <summary>
	/// Получение хинта контекстного объекта на контекстной панели
	/// </summary>
	/// <param name="thingId">Идентификатор объекта, для которого необходимо вывести описание</param>
	/// <param name="contextWindow">Тип объекта для которого необходимо вывести хинт</param>
	public ContextThingHintRequest(int thingId, EThingContextWindow contextWindow) : base(0x0160)
	{
		// Uses the same message type as ContextInventoryThingHintRequest; only the lookup kind and
		// the code 0x0160 differ.
		_message = new ContextHintRequestMessage((int) Things.By.ThingId, thingId, (int) contextWindow);
	}

	public override object GenerateMessage() { return _message; }
}
