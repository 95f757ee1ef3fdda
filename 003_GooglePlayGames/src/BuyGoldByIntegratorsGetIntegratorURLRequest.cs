/*
 * Builds request 0x01C0 by packing the payment client type, cast to int, and the button id into
 * one two-int message. GenerateMessage returns that same message on every call.
 */
using Transport.Messages.Common.List;

/// <summary>
/// Запрос на получение ссылки на платежную систему-интегратора
/// </summary>
public class BuyGoldByIntegratorsGetIntegratorURLRequest : BaseRequest
{
	private readonly TwoIntMessage _message;

	public BuyGoldByIntegratorsGetIntegratorURLRequest(EPaymentClientType paymentClientType, int buttonId)
		: base(0x01C0)
	{
		_message = new TwoIntMessage((int) paymentClientType, buttonId);
	}

	public override object GenerateMessage()
	{
		return _message;
	}
}
