/*
 * Confirm dialog for putting an item on the market: a quantity field, an optional single-lot
 * toggle, and Talls and gold price fields bounded by the price restrictions in the parameters.
 * While the toggle is on, the price fields hold the price of the whole lot and follow the
 * quantity; while it is off, they price one unit. Pressing OK is blocked with an error
 * notification while the quantity or either price is invalid, but cancel always passes through.
 * Callers read the entered values through GetQuantity, GetTallPrice, GetGoldPrice and
 * IsSingleSlot.
 */
using DG.Tweening;
using Transport.Messages.Responses.Things.Market;
using UnityEngine;
using UnityEngine.UI;

public class PutOnMarketConfirmDialog : BaseConfirmMessageBox<PutOnMarketConfirmDialogParams>
{
    [SerializeField]
    protected InteractiveIcon ThingIcon;

    [SerializeField]
    protected Toggle SingleLotCheckBox;

    [SerializeField]
    protected Text SingleLotCheckBoxLabel;

    [SerializeField]
    protected IntegerInputField QuantityInputField;

    [SerializeField]
    protected Text PriceCaptionText;

    [SerializeField]
    protected PutOnMarketCurrencyInputField TallPriceInputField;

    [SerializeField]
    protected PutOnMarketCurrencyInputField GoldPriceInputField;

    [SerializeField]
    protected GameObject GoldPriceWrapper;

    protected override void InitializeDialog(PutOnMarketConfirmDialogParams dialogParams)
    {
        base.InitializeDialog(dialogParams);

        MarketPriceRestrictionMessage priceRestrictionMessage = dialogParams.MarketPriceRestrictionMessage;

        SingleLotCheckBox.onValueChanged.AddListener(value =>
            {
                // Turning the toggle on scales the price fields by the entered quantity, or by 0
                // when that field is empty or invalid; turning it off sets them back to one unit.
                // For example, 4 units at a unit price of 2.5 show 10.
                int quantity = value ? QuantityInputField.GetValue() ?? 0 : 1;
                TallPriceInputField.Quantity = quantity;
                GoldPriceInputField.Quantity = quantity;

                ResourceStrings.LocalizeText(PriceCaptionText, value
                    ? "messages.confirmsprice.market.put_on_market.elements.lotprice"
                    : "messages.confirmsprice.market.put_on_market.elements.singleprice");
            });

        QuantityInputField.Initialize("messages.shop.quantity", 1, priceRestrictionMessage.MaxQuantity, 1);
        QuantityInputField.OnValueChanged.AddListener(value =>
            {
                // Changes to the quantity reach the price fields only while the single-lot toggle
                // is on.
                if (SingleLotCheckBox.isOn)
                {
                    TallPriceInputField.Quantity = value;
                    GoldPriceInputField.Quantity = value;
                }
            });

        // The single-lot toggle is hidden when no more than one unit can be listed.
        if (priceRestrictionMessage.MaxQuantity > 1)
        {
            ResourceStrings.LocalizeText(SingleLotCheckBoxLabel, "messages.confirmsprice.market.put_on_market.elements.single_lot");
            Unity3DHelper.SetActive(SingleLotCheckBox, true);
        }
        else
        {
            Unity3DHelper.SetActive(SingleLotCheckBox, false);
        }

        ResourceStrings.LocalizeText(PriceCaptionText,"messages.confirmsprice.market.put_on_market.elements.singleprice"); 
        TallPriceInputField.Initialize("messages.confirmsprice.market.put_on_market.elements.currentprice", ECurrencyType.Talls,
            priceRestrictionMessage.MinPrice.Talls ?? 0, priceRestrictionMessage.MaxPrice.Talls,
            priceRestrictionMessage.CurrentPrice.Talls ?? 0);

        // Gold pricing is offered only when the maximum gold price is present and not about zero.
        // Otherwise its wrapper is hidden and the gold field is never initialized.
        if (!Mathf.Approximately(priceRestrictionMessage.MaxPrice.Gold ?? 0, 0))
        {
            GoldPriceInputField.Initialize("messages.confirmsprice.market.put_on_market.elements.currentprice", ECurrencyType.Gold,
                priceRestrictionMessage.MinPrice.Gold ?? 0, priceRestrictionMessage.MaxPrice.Gold,
                priceRestrictionMessage.CurrentPrice.Gold ?? 0);
        }
        else
        {
            Unity3DHelper.SetActive(GoldPriceWrapper, false);
        }

        ThingIcon.DisplayThing(dialogParams.ThingDescription,0,null);
    }

    protected override void OnButtonClick(EMessageBoxResult result)
    {
        if (result == EMessageBoxResult.MB_OK)
        {
            if (GetQuantity() == null)
            {
                AirMessageScript.ShowErrorNotification("messages.errors.things.invalid_quantity");
                return;
            }

            // A gold field that was never initialized keeps its min and max at 0, so its value
            // clamps to 0 and passes this check.
            if (GetTallPrice() == null || GetGoldPrice() == null)
            {
                AirMessageScript.ShowErrorNotification("messages.errors.things.invalid_price");
                return;
            }
        }

        base.OnButtonClick(result);
    }

    public bool IsSingleSlot
    {
        // A null quantity compares as false, so the result is false in that case.
        get { return GetQuantity() > 1 && SingleLotCheckBox.isOn; }
    }

    public int? GetQuantity()
    {
        return QuantityInputField.GetValue();
    }

    public float? GetTallPrice()
    {
        return TallPriceInputField.GetValue();
    }

    public float? GetGoldPrice()
    {
        return GoldPriceInputField.GetValue();
    }
}
