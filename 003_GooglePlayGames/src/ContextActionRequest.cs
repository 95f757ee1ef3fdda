using PBSerializator;
using Transport.Messages.Common.User;
using Transport.Messages.Requests.Things.Actions;

/// <summary>
/// 0x017B
/// </summary>
public class ContextActionRequest : BaseRequest
{
	/// <summary>
	/// Built once in the constructor and returned unchanged by every GenerateMessage call, so each
	/// send carries the same values.
	/// </summary>
	private readonly ThingContextActionRequestMessage _message;

	/// <summary>
	/// Действие с предметом на контекстной панели
	/// </summary>
	/// <param name="thingId">ID предмета</param>
	/// <param name="buttonId">ID кнопки на контекстной панели</param>
	/// <param name="windowId">Тип окна с предметом</param>
	/// <param name="tabId">ID вкладки в окне. Передается, если перемещение происходит в окно вкладки.</param>
	/// <param name="quantity">Количество предмета</param>
	public ContextActionRequest(int thingId, int buttonId, int windowId, int tabId, int? quantity) : base(0x017B)
	{
		// Quantity stays null when the caller gives none; this overload never sets Cash or
		// SingleLot.
		_message = new ThingContextActionRequestMessage
		           	{
		           		Id = thingId,
		           		ButtonId = buttonId,
						WindowId = windowId,
		           		TabId = tabId,
		           		Quantity = quantity
		           	};
	}

	/// <summary>
	/// Same code 0x017B as the short overload, but also attaches a price in talls and gold and the
	/// single-lot flag.
	/// </summary>
	public ContextActionRequest(int thingId, int buttonId, int windowId, int tabId, int? quantity, float tallPrice, float goldPrice, bool singleLot) : base(0x017B)
	{
		// Both prices go into one cash message, which is then set on the action message.
		var cash = new UserCashMessage
		{
			Talls = tallPrice,
			Gold = goldPrice
		};

		_message = new ThingContextActionRequestMessage
		{
			Id = thingId,
			ButtonId = buttonId,
			WindowId = windowId,
			TabId = tabId,
			Quantity = quantity,
			Cash = cash,
			SingleLot = singleLot
		};
	}

	/// <summary>
	/// Returns the stored instance and does not copy it.
	/// </summary>
	public override object GenerateMessage() { return _message; }
}
