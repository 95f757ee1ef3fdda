/*
 * Two market variants of ShopPanelContentResolver, both listening for message id 102 and never
 * caching tab content.
 */
using Transport.Messages.Responses.Things.Shop;

public class MarketOwnOffersPanelContentResolver : ShopPanelContentResolver
{
    protected override short GetResponse()
    {
        return 102;
    }

    protected override bool NeedCacheTabContent
    {
        get { return false; }
    }

    protected override EThingContextWindow ContextWindow
    {
        get
        {
            return EThingContextWindow.WINDOW_UNITY3D_MARKET_SELLER_OFFERS;
        }
    }

    /// <summary>
    /// Own offers open the inventory hint with the thing id and the item Id, and pass no quantity.
    /// </summary>
    protected override void GridItemClicked(IItemRenderer<IThingTradeItem> itemRenderer)
    {
        HintResolverContext.ShowInventoryHint(itemRenderer.Data.ThingInfo.ThingId, itemRenderer.Data.Id, null, CurrentTab);
    }

    protected override string GetActionSuccessNotificationString()
    {
        // Null suppresses the success notification in the base handler.
        return null;
    }
}

public class MarketPanelContentResolver : ShopPanelContentResolver
{
    protected override short GetResponse()
    {
        return 102;
    }

    protected override bool NeedCacheTabContent
    {
        get { return false; }
    }

    protected override bool RefreshTabContentItem(IThingTradeItem item, IThingTradeItem newTabContentItem)
    {
        // Only quantity is compared; for example, 5 shown and 3 received sets the shown item to 3
        // and returns true, while equal quantities return false.
        if (item.Quantity != newTabContentItem.Quantity)
        {
            item.Quantity = newTabContentItem.Quantity;
            return true;
        }
        return false;
    }
}
