/*
 * Shop resolver variant for taking things out of storage. It listens for message id 381, keeps no
 * cached tab content, copies changed quantities into shown items, and opens an inventory hint with
 * the item's quantity on click.
 */
using Transport.Messages.Responses.Things.Shop;

public class StorageGetThingContentResolver : ShopPanelContentResolver
{
    protected override short GetResponse()
    {
        return 381;
    }
    
    protected override bool NeedCacheTabContent
    {
        get { return false; }
    }

    protected override bool RefreshTabContentItem(IThingTradeItem item, IThingTradeItem newTabContentItem)
    {
        if (item.Quantity != newTabContentItem.Quantity)
        {
            item.Quantity = newTabContentItem.Quantity;
            return true;
        }
        return false;
    }

    protected override void GridItemClicked(IItemRenderer<IThingTradeItem> itemRenderer)
    {
        HintResolverContext.ShowInventoryHint(itemRenderer.Data.ThingInfo.ThingId, itemRenderer.Data.Id, itemRenderer.Data.Quantity, CurrentTab);
    }

    protected override string GetActionSuccessNotificationString()
    {
        return "messages.storage.getthingsuccess";
    }
}
