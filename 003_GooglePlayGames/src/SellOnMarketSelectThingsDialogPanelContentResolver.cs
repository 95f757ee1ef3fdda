
/// <summary>
/// Inventory grid for picking things to put on the market, with up to 7 tabs, using the hint
/// context supplied by its controller and the put-on-market context window.
/// </summary>
public class SellOnMarketSelectThingsDialogPanelContentResolver : BaseInventoryThingTabPanelResolver<object> {
    public SellOnMarketSelectThingsDialogPanelContentResolver(HintResolverContext hintResolverContext) 
        : base(hintResolverContext)
    {}

    protected override bool IsCanPanelActivate(object activateSelector)
    {
        return true;
    }

    protected override bool IsCanPanelDeactivate(object deactivateSelector)
    {
        return true;
    }

    protected override int? GetAdditionalPanelIdentificator()
    {
        return null;
    }

    protected override EThingContextWindow ContextWindow
    {
        get
        {
            return EThingContextWindow.WINDOW_PUT_ON_MARKET;
        }
    }

    protected override int MaxTabCount
    {
        get { return 7; }
    }

    protected override string GetTabCaption(int tabId)
    {
        // Each tab keeps the base caption, followed by a space and a localized market suffix.
        return base.GetTabCaption(tabId) + " " + ResourceStrings.GetString("gui.market.tab_caption_suffix");        
    }

    protected override string GetActionSuccessNotificationString()
    {
        return "messages.confirmsprice.market.put_on_market.action_success";
    }
}
