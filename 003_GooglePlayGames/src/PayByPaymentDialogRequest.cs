/*
 * Builds request 0x166 for paying by phone. The payment type is always EPaymentType.PhoneNumber,
 * and it is followed by the dialog type and the pressed button id, all as ints.
 */
using PBSerializator;
using Transport.Messages.Requests.Payments;

/// <summary>
/// Запрос оплаты телефоном
/// </summary>
public class PayByPaymentDialogRequest : BaseRequest
{
	private readonly PayByPaymentDialogRequestMessage _message;

	public PayByPaymentDialogRequest(EPaymentDialogType paymentDialogType, int buttonId) : base(0x166)
	{
		_message = new PayByPaymentDialogRequestMessage((int) EPaymentType.PhoneNumber, (int) paymentDialogType, buttonId);
	}

	public override object GenerateMessage() { return _message; }
}
