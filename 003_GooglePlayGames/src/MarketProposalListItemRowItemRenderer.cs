/*
 * Draws one market proposal row: the item icon with a quantity counter, a single-lot marker, the
 * seller login, durability, the Talls and gold prices, and a buy button. Assigning Data moves the
 * refresh subscription to the new item and redraws the row, or hides the row when the value is
 * null. Later refreshes update only the quantity.
 */
using Transport.Messages.Responses;
using Transport.Messages.Responses.Things.Market;
using UnityEngine;
using UnityEngine.UI;

public class MarketProposalListItemRowItemRenderer : ItemRenderer<MarketProposalListItemDTO>
{
    public const int ITEM_RENDERER_HEIGHT = 110;

    private MarketProposalListItemDTO _data;
    
    [SerializeField]
    protected InteractiveIcon Icon;

    [SerializeField]
    protected GameObject SingleLotIndicator;

    [SerializeField]
    protected Text SelllerLoginText;

    [SerializeField]
    protected ThingDurabilityIndicator ThingDurabilityIndicator;

    [SerializeField]
    protected DialogPrice TallPrice;

    [SerializeField]
    protected DialogPrice GoldPrice;

    [SerializeField]
    protected Button BuyButton;

    [SerializeField]
    protected Text BuyButtonText;

    #region initialization

    protected void Awake()
    {
        ResourceStrings.LocalizeText(BuyButtonText, "gui.market.proposal_list_dialog.buy_button");
    }

    public override MarketProposalListItemDTO Data
    {
        get { return _data; }
        set
        {
            // Reassigning the same non-null item returns early, so the refresh handler is never
            // subscribed twice. Null always falls through and hides the row again.
            if (value != null && ReferenceEquals(_data, value))
                return;

            if (_data != null)
            {
                // Unsubscribes from the previous item so that its refreshes no longer touch this
                // renderer.
                _data.OnRefresh -= OnItemRefresh;
            }

            _data = value;

            if (_data != null)
            {
                UpdateView();
                _data.OnRefresh += OnItemRefresh;

                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
                Icon.Clear();
            }
        }
    }

    private void OnItemRefresh()
    {
        // A refresh changes only the counter; all other fields keep the values drawn by
        // UpdateView.
        RefreshCount();
    }

    private void UpdateView()
    {
        Icon.DisplayThing(_data.ThingDescription, 0);
        RefreshCount();

        SingleLotIndicator.SetActive(_data.SingleSlot);

        SelllerLoginText.text = _data.SellerLogin;

        ThingDurabilityIndicator.SetThingDurability(_data.Wear, _data.ThingDescription.MaxDurability);

        ShowPrice(ECurrencyType.Talls, TallPrice, _data.Price.Talls);

        ShowPrice(ECurrencyType.Gold, GoldPrice, _data.Price.Gold);

        // Listeners are cleared first so that a reused row fires the buy event of its current item
        // only.
        BuyButton.onClick.RemoveAllListeners();
        BuyButton.onClick.AddListener(_data.FireBuyEvent);
    }

    private void RefreshCount()
    {
        Icon.SetCounter(_data.Quantity);
    }

    #endregion

    #region private methods

    private static void ShowPrice(ECurrencyType currencyType, DialogPrice dialogPrice, float? price)
    {
        // Each price is shown only when PricePanel.NeedShowPrice accepts it; otherwise that
        // currency's price widget is hidden.
        if (PricePanel.NeedShowPrice(price))
        {
            dialogPrice.Initialize(currencyType, price.GetValueOrDefault(), false);
            Unity3DHelper.SetActive(dialogPrice, true);
        }
        else
        {
            Unity3DHelper.SetActive(dialogPrice, false);
        }
    }

    #endregion
}
