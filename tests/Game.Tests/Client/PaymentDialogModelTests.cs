/*
 * Checks that the payment dialog model hides gold buttons until store prices arrive. The model
 * returns nothing before its first update. After the dialogs response it serves non-gold buttons
 * at once but holds back gold ones. Once UpdatePrices supplies store data keyed by button, gold
 * buttons appear with the store's localised price string, and analytics price info can be looked
 * up by button.
 */
using System.Collections.Generic;
using Assets.Scripts.Services.MobilePaymentService;
using Transport.Messages.Responses.Payments;
using Xunit;

namespace Game.Tests.Client
{
    // Модель окна оплаты: кнопки из 426; кнопки золота ждут цен магазина и берут его цену.
    public class PaymentDialogModelTests
    {
        [Fact]
        public void GoldButtonsWaitForTheStorePrices()
        {
            var model = new PaymentDialogModel();
            Assert.Null(model.GetPaymentDialogButtons(EPaymentDialogType.DIALOG_TYPE_TALLS));

            var dialogs = new PaymentDialogsResponseMessage();
            var talls = new PaymentDialogMessage((int)EPaymentDialogType.DIALOG_TYPE_TALLS);
            talls.Buttons.Add(new PaymentDialogButtonMessage(1, 100) { Price = 1 });
            var gold = new PaymentDialogMessage((int)EPaymentDialogType.DIALOG_TYPE_GOLD);
            // The gold button carries a store product key as StrPrice and a USD cent price for
            // analytics, rather than a Price.
            gold.Buttons.Add(new PaymentDialogButtonMessage(1, 10) { StrPrice = "sku_gold_button_1", PriceInUSDCentsForAnalytics = 99 });
            dialogs.Items.Add(talls);
            dialogs.Items.Add(gold);
            model.Update(dialogs);

            Assert.Equal(100, model.GetPaymentDialogButtons(EPaymentDialogType.DIALOG_TYPE_TALLS)[0].Amount);
            // The gold dialog has been received, but without store prices it still yields null.
            Assert.Null(model.GetPaymentDialogButtons(EPaymentDialogType.DIALOG_TYPE_GOLD));
            Assert.False(model.IsPriceUpdated());

            // Key 1 matches the gold button's first constructor argument, which GetPriceInfo also
            // uses; no button 2 exists, so that lookup is null.
            model.UpdatePrices(new Dictionary<int, StorePriceInfo> { { 1, new StorePriceInfo("sku_gold_button_1", "0,99 €", "EUR") } });

            Assert.Equal("0,99 €", model.GetPaymentDialogButtons(EPaymentDialogType.DIALOG_TYPE_GOLD)[0].StrPrice);
            Assert.Equal(99, model.GetPriceInfo(1).PriceInUsdCentsForAnalytics);
            Assert.Null(model.GetPriceInfo(2));
        }
    }
}
