/// <summary>
/// Payment click carrying the dialog type and button id.
/// </summary>
public delegate void OnPaymentButtonClick(EPaymentDialogType paymentDialogType, int buttonId);
