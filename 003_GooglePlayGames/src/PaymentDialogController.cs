/*
 * Manages a single payments dialog, whose tabs list purchase buttons from the payment service, and
 * turns insufficient-cash responses into message boxes. BeginPurchase maps a currency to a tab and
 * opens the dialog only when none is open. When the service reports a payment type as ready, the
 * dialog is refreshed only if that type is the selected tab. For an insufficient-cash response,
 * buyable currencies get a confirm box whose OK button selects the tab or opens the dialog. Other
 * currencies get a plain message box.
 */
using System;
using Transport.Messages.Requests.Payments;
using Transport.Messages.Responses.Payments;
using UnityDI;
using UnityEngine;

public class PaymentDialogController : IDependent, IController
{
    /// <summary>
    /// The one open dialog, or null. CreatePaymentDialog does nothing while it is set, and closing
    /// resets it.
    /// </summary>
    private PaymentsDialog _currentPaymentsDialog;

    [Dependency]
    public IPaymentService PaymentService { private get; set; }

    public void OnInjected()
    {
        PaymentService.OnPaymentTypeInitialized += OnPaymentTypeInitialized;

        NetworkConnection.Instance.AddMessageListener((short) ResponseConsts.INSUFFICIENT_CASH_RESPONSE, OnInsufficientCashResponse);
    }

    private void OnPaymentTypeInitialized(EPaymentDialogType paymentDialogType)
    {
        if (_currentPaymentsDialog != null && _currentPaymentsDialog.SelectedDialogType == paymentDialogType)
        {
            // Refreshes the buttons only when the initialized type is the tab the user is viewing.
            _currentPaymentsDialog.UpdateView(paymentDialogType, PaymentService.GetButtons(paymentDialogType));
        }
    }

    public void OnDestroy()
    {
        PaymentService.OnPaymentTypeInitialized -= OnPaymentTypeInitialized;

        NetworkConnection.Instance.RemoveMessageListener((short) ResponseConsts.INSUFFICIENT_CASH_RESPONSE, OnInsufficientCashResponse);
    }
    public void BeginPurchase(ECurrencyType type)
    {
        // Any currency other than Talls and Artcrystal, for example Gold or Trophy, opens the gold
        // tab.
        EPaymentDialogType dialogType = EPaymentDialogType.DIALOG_TYPE_GOLD;

        switch (type)
        {
            case ECurrencyType.Talls:
                dialogType = EPaymentDialogType.DIALOG_TYPE_TALLS;
                break;
            case ECurrencyType.Artcrystal:
                dialogType = EPaymentDialogType.DIALOG_TYPE_CRYSTALS;
                break;
            default:
                dialogType = EPaymentDialogType.DIALOG_TYPE_GOLD;
                break;
        }

        CreatePaymentDialog(dialogType);
    }

    private void CreatePaymentDialog(EPaymentDialogType dialogType)
    {
        // A second call while the dialog is open leaves it on its current tab and ignores
        // dialogType.
        if (_currentPaymentsDialog == null)
        {
            _currentPaymentsDialog = DialogFactory.GetPaymentsDialog();
            _currentPaymentsDialog.CloseButtonClicked += OnClosePaymentDialog;
            _currentPaymentsDialog.OnTabSelected += OnPaymentsDialogTabSelected;
            _currentPaymentsDialog.OnPaymentButtonClickEvent += OnPaymentButtonClickEvent;
            _currentPaymentsDialog.ShowDialog(dialogType, ECanvasType.ModalWindow);
        }
    }

    private void OnPaymentsDialogTabSelected(TabView tabView)
    {
        if (_currentPaymentsDialog != null)
        {
            // Each tab's Id holds its EPaymentDialogType value.
            EPaymentDialogType paymentDialogType = (EPaymentDialogType)tabView.Id;
            _currentPaymentsDialog.UpdateView(paymentDialogType, PaymentService.GetButtons(paymentDialogType));
        }
    }

    private void OnClosePaymentDialog()
    {
        if (_currentPaymentsDialog != null)
        {
            _currentPaymentsDialog.Close();
            // Clearing the field lets the next purchase create a new dialog.
            _currentPaymentsDialog = null;
        }
    }

    private void OnPaymentButtonClickEvent(EPaymentDialogType paymentDialogType, int buttonId)
    {
        // The purchase is handed to the payment service; its outcome is not handled here.
        PaymentService.Purchase(paymentDialogType, buttonId);
    }

    private void OnInsufficientCashResponse(object msg)
    {
        InsufficientCashResponseMessage insufficientCahshMsg = (InsufficientCashResponseMessage)msg;
        // The currency number is cast to ECurrencyType. Values with no message key below throw
        // ArgumentOutOfRangeException.
        ECurrencyType currencyType = (ECurrencyType) insufficientCahshMsg.Currency;

        string key;
        switch (currencyType)
        {
            case ECurrencyType.Talls:
                key = "messages.paymentsystem.insufficient_cash.messages.talls";
                break;
            case ECurrencyType.Gold:
                key = "messages.paymentsystem.insufficient_cash.messages.gold";
                break;
            case ECurrencyType.Warrior:
                key = "messages.paymentsystem.insufficient_cash.messages.warrior";
                break;
            case ECurrencyType.Relict:
                key = "messages.paymentsystem.insufficient_cash.messages.relict";
                break;
            case ECurrencyType.Trophy:
                key = "messages.paymentsystem.insufficient_cash.messages.trophy";
                break;
            case ECurrencyType.Artcrystal:
                key = "messages.paymentsystem.insufficient_cash.messages.artcrystal";
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // Only Talls, Gold and Artcrystal can be bought, so only they offer a way to open the
        // payments dialog.
        switch (currencyType)
        {
            case ECurrencyType.Talls:
            case ECurrencyType.Gold:
            case ECurrencyType.Artcrystal:
                DialogFactory.ShowConfirmMessageBox("messages.paymentsystem.insufficient_cash.caption",
                     AtlasUtils.GetMessageBoxIcon(EMessageBoxIcon.PAYMENT), delegate (EMessageBoxResult result)
                     {
                         // Only the OK result acts; any other result just closes the box.
                         if (result == EMessageBoxResult.MB_OK)
                         {
                             EPaymentDialogType? dialogType = null;
                             switch (currencyType)
                             {
                                 case ECurrencyType.Talls:
                                     dialogType = EPaymentDialogType.DIALOG_TYPE_TALLS;
                                     break;
                                 case ECurrencyType.Gold:
                                     dialogType = EPaymentDialogType.DIALOG_TYPE_GOLD;
                                     break;
                                 case ECurrencyType.Artcrystal:
                                     dialogType = EPaymentDialogType.DIALOG_TYPE_CRYSTALS;
                                     break;
                                 default:
                                     throw new ArgumentOutOfRangeException();
                             }

                             // If a dialog is already open, only its selected tab changes and no
                             // second dialog is created.
                             if (_currentPaymentsDialog != null)
                             {
                                 _currentPaymentsDialog.SelectedDialogType = dialogType.Value;
                             }
                             else
                             {
                                 CreatePaymentDialog(dialogType.Value);
                             }
                         }
                     }, key, insufficientCahshMsg.InsufficientCash);

                break;
            case ECurrencyType.Warrior:
            case ECurrencyType.Relict:
            case ECurrencyType.Trophy:

                // Warrior, Relict and Trophy show the same caption and key with no callback,
                // because there is nothing to buy.
                DialogFactory.ShowMessageBox("messages.paymentsystem.insufficient_cash.caption",
                    AtlasUtils.GetMessageBoxIcon(EMessageBoxIcon.PAYMENT), null,
                    key, insufficientCahshMsg.InsufficientCash);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
