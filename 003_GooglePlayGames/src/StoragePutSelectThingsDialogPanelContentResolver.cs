
/// <summary>
/// Inventory grid for choosing things to put into storage, with up to 7 tabs, using the hint
/// context its controller supplies and the put-things-in-box context window. It matches the market
/// sell resolver except for the window and the notification key, and it adds no caption suffix.
/// </summary>
public class StoragePutSelectThingsDialogPanelContentResolver : BaseInventoryThingTabPanelResolver<object> {
    public StoragePutSelectThingsDialogPanelContentResolver(HintResolverContext hintResolverContext) 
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
            return EThingContextWindow.WINDOW_PUT_THINGS_IN_BOX;
        }
    }

    protected override int MaxTabCount
    {
        get { return 7; }
    }

    protected override string GetActionSuccessNotificationString()
    {
        return "messages.storage.put_in_storage_success";
    }
}
