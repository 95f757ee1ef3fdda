using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;
using Transport.Messages.Responses.Payments;

/// <summary>
/// The payment dialogs' buttons from the server (426) and the store prices of the gold buttons.
/// A gold button shows the store's price once the store has reported it.
/// </summary>
public class PaymentDialogModel : IPaymentDialogModel
{
    private readonly Dictionary<EPaymentDialogType, List<PaymentDialogButtonMessage>> _buttons = new Dictionary<EPaymentDialogType, List<PaymentDialogButtonMessage>>();

    private IDictionary<int, StorePriceInfo> _prices;

    public void Update(PaymentDialogsResponseMessage message)
    {
        _buttons.Clear();
        foreach (var dialog in message.Items)
        {
            _buttons[(EPaymentDialogType)dialog.DialogType] = dialog.Buttons;
        }
    }

    public void UpdatePrices(IDictionary<int, StorePriceInfo> prices)
    {
        _prices = prices;
    }

    /// <summary>
    /// Null while the buttons are still loading: before 426, and for gold until the store has
    /// reported its prices (the dialog then waits and shows the store's error).
    /// </summary>
    public List<PaymentDialogButtonMessage> GetPaymentDialogButtons(EPaymentDialogType dialogType)
    {
        List<PaymentDialogButtonMessage> buttons;
        if (!_buttons.TryGetValue(dialogType, out buttons) || (dialogType == EPaymentDialogType.DIALOG_TYPE_GOLD && !IsPriceUpdated()))
        {
            return null;
        }
        if (dialogType == EPaymentDialogType.DIALOG_TYPE_GOLD)
        {
            foreach (var button in buttons)
            {
                StorePriceInfo priceInfo = GetPriceInfo(button.ButtonId);
                if (priceInfo != null)
                {
                    button.StrPrice = priceInfo.PriceValue;
                }
            }
        }
        return buttons;
    }

    /// <summary>
    /// The store price of a gold button, with the button's USD price for analytics; null until the
    /// store has reported a price for it.
    /// </summary>
    public StorePriceInfo GetPriceInfo(int buttonId)
    {
        StorePriceInfo priceInfo;
        if (_prices == null || !_prices.TryGetValue(buttonId, out priceInfo))
        {
            return null;
        }
        List<PaymentDialogButtonMessage> goldButtons;
        if (_buttons.TryGetValue(EPaymentDialogType.DIALOG_TYPE_GOLD, out goldButtons))
        {
            var button = goldButtons.Find(b => b.ButtonId == buttonId);
            if (button != null)
            {
                priceInfo.PriceInUsdCentsForAnalytics = button.PriceInUSDCentsForAnalytics;
            }
        }
        return priceInfo;
    }

    public bool IsPriceUpdated()
    {
        return _prices != null;
    }
}
