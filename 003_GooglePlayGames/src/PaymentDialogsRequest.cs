using Transport.Messages.Common.Single;

/// <summary>
/// 0x0183
/// </summary>
public class PaymentDialogsRequest : BaseRequest
{
	private readonly SingleIntMessage _message;

	/// <summary>
	/// Запрос получения списка диалогов для периодических покупок голды
	/// </summary>
	/// <param name="paymentClientType">Клиент для которого выводятся диалоги</param>
	public PaymentDialogsRequest(EPaymentClientType paymentClientType) : base(387)
	{
		// The client type enum is sent as its integer value.
		_message = new SingleIntMessage((int) paymentClientType);
	}

	public override object GenerateMessage() { return _message; }
}
