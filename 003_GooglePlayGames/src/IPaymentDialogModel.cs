/*
 * Payment dialog data. Update takes the server's dialog buttons, and UpdatePrices takes store
 * prices keyed by button id, the shape that IExternalStore.GetPrices returns. Buttons are listed
 * per dialog type, and IsPriceUpdated reports the price state.
 */
using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;
using Transport.Messages.Responses.Payments;


public interface IPaymentDialogModel {
	void Update(PaymentDialogsResponseMessage message);
	void UpdatePrices(IDictionary<int, StorePriceInfo> prices);
	List<PaymentDialogButtonMessage> GetPaymentDialogButtons(EPaymentDialogType dialogType);
	StorePriceInfo GetPriceInfo(int buttonId);
	bool IsPriceUpdated();
}
