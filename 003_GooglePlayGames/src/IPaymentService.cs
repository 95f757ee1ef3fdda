/*
 * Payment entry point: MakeOnline, an event raised per dialog type, and button listing and
 * purchase by dialog type and button id. An initialisation error string is also exposed.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Responses.Payments;

public interface IPaymentService
{
	void MakeOnline();
	event Action<EPaymentDialogType> OnPaymentTypeInitialized;
	IList<PaymentDialogButtonMessage> GetButtons(EPaymentDialogType dialogType);
	void Purchase(EPaymentDialogType dialogType, int buttonId);
	string InitializePaymentSystemError { get; }
}
