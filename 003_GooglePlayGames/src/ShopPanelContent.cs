/*
 * Grid panel for tradeable things, filtered by ShopThingFilterPanel, whose empty-state message
 * depends on whether a filter is applied.
 */
using UnityEngine;

public class ShopPanelContent : BaseGridContentPanel<IThingTradeItem>
{
    [SerializeField] protected ShopThingFilterPanel ThingContentFilter;

    protected override BaseFilter<IThingTradeItem> ContentFilter { get { return ThingContentFilter; } }

    protected override string GetEmptyContentString(bool contentFiltered)
    {
        // The filtered key explains the empty grid as caused by the filter rather than by a lack
        // of stock.
        return contentFiltered ? "messages.shop.emptypanelcontent.shop.filtered" : "messages.shop.emptypanelcontent.shop.not_filtered";
    }

    /// <summary>
    /// Passes the level range and class straight to the filter panel.
    /// </summary>
    public void InitializeFilter(int minLevel, int maxLevel, ERPGClass rpgClass)
    {
        ThingContentFilter.Initialize(minLevel, maxLevel, rpgClass);
    }

}
