/*
 * Drives the tabbed shop grid and serves as the base for the market and storage resolvers. While
 * active, it listens for the message id returned by GetResponse, turns each received item into a
 * ShopTradeItemDto and passes the list to SetTabContent. A HintResolverContext created in the
 * constructor opens hints for clicked items and asks ResolveCurrentTab for the open tab. It also
 * reports successful actions back, which updates counts in the visible tab and shows a
 * notification.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Shop;
using UnityDI;

public class ShopPanelContentResolver : BaseThingTabPanelResolver<IThingTradeItem, object> {
    private HintResolverContext _hintResolverContext;
    
    public ShopPanelContentResolver()
    {
        // ContextWindow is virtual, so a subclass override is used here before the subclass
        // constructor body runs; an override must not depend on state set in that body.
        _hintResolverContext = new HintResolverContext(ContextWindow);
        _hintResolverContext.OnThingHintActionSuccess += OnHintResolverActionSuccess;
        _hintResolverContext.ResolveCurrentTabCallback = ResolveCurrentTab;
    }

    public override void DestroyPanel()
    {
        if(_hintResolverContext != null)
        {
            _hintResolverContext.OnThingHintActionSuccess -= OnHintResolverActionSuccess;

            _hintResolverContext.OnDestroy();
            _hintResolverContext = null;
        }
    }

    /// <summary>
    /// This id is read again on deactivation, so it must stay constant for an instance or the
    /// listener is never removed.
    /// </summary>
    protected virtual short GetResponse()
    {
        return 378;
    }

    private void OnHintResolverActionSuccess(ThingContextActionResponseMessage thingContextActionResponse)
    {
        // Tab updates need an active panel showing the changed tab, but the notification below is
        // shown even when the panel is inactive.
        if (PanelActive)
        {
            if (thingContextActionResponse.ChangesInTab != null && thingContextActionResponse.TabId == CurrentTab)
            {
                BeginUpdate();
                try
                {
                    foreach (var changesInTabMessage in thingContextActionResponse.ChangesInTab)
                    {
                        // Each change is passed on as a partial ShopTradeItemDto that carries only
                        // id, use mask and quantity.
                        ChangeTabContentCountableItem(ShopTradeItemDto.CreateUpdateMock(changesInTabMessage));
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        string notification = GetActionSuccessNotificationString();
        // A null key, as returned by MarketOwnOffersPanelContentResolver, shows nothing.
        if (notification != null)
        {
            AirMessageScript.ShowSuccessNotification(notification);
        }
    }

    protected virtual string GetActionSuccessNotificationString()
    {
        return "messages.shop.buysuccess";
    }

    protected override bool IsCanPanelActivate(object activateSelector)
    {
        return true;
    }

    protected override bool IsCanPanelDeactivate(object deactivateSelector)
    {
        return true;
    }

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object activateSelector)
    {
        bool result = base.InternalActivatePanel(parentController, mainPanel, activateSelector);

        if (result)
        {
            NetworkConnection.Instance.AddMessageListener(GetResponse(), OnReceiveTabContent);
        }

        return result;        
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object deactivateSelector, bool panelWillBeDestroyed)
    {
        bool result = base.InternalDeactivatePanel(parentController, mainPanel, deactivateSelector, panelWillBeDestroyed);

        if (result)
        {
            NetworkConnection.Instance.RemoveMessageListener(GetResponse(), OnReceiveTabContent);
        }

        return result;
    }
    
    protected override bool RefreshTabContentItem(IThingTradeItem item, IThingTradeItem newTabContentItem)
    {
        return false;
    }

    private void OnReceiveTabContent(object msg)
    {
        ShopTabContentResponseMessage contentMessage = (ShopTabContentResponseMessage) msg;

        // A missing TabId is treated as tab 0, both here and in SetTabContent.
        if (ValidateContentResponse(contentMessage.TabId ?? 0, contentMessage.WindowId))
        {
            IList<IThingTradeItem> newContent = new List<IThingTradeItem>();

            foreach (ShopItemMessage item in contentMessage.Items)
            {
                newContent.Add(new ShopTradeItemDto(item));
            }

            // NeedFilterPanel picks the wrapper, a FilteredListWrapper when true and a plain
            // ListWrapper when false, and is also passed as the third argument.
            SetTabContent(contentMessage.NeedFilterPanel ? (ListWrapper<IThingTradeItem>)new FilteredListWrapper<IThingTradeItem>(newContent) : new ListWrapper<IThingTradeItem>(newContent), contentMessage.TabId ?? 0, contentMessage.NeedFilterPanel);
        }
    }

    protected override BaseGridContentPanel<IThingTradeItem> InitializeGridContentPanel()
    {
        var gridContent = UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.ShopPanelContentPrefab).GetComponent<ShopPanelContent>();
        IUserData userDataService = DependencyContainer.GetContainer().Resolve<IUserData>();
        // The filter range starts at the player's level and ends two levels above it; a level 10
        // player gets 10 to 12, with the player's class as the third value.
        gridContent.InitializeFilter(userDataService.UserInfo.Level, userDataService.UserInfo.Level + 2, userDataService.UserInfo.RpgClass);
        return gridContent;
    }

    protected override int? GetAdditionalPanelIdentificator()
    {
        return null;
    }

    protected override EThingContextWindow ContextWindow
    {
        get
        {
            return EThingContextWindow.DEFAULT_WINDOW_BY_LOCATION;
        }
    }

    protected override int MaxTabCount
    {
        get { return 11; }
    }

    protected override void GridItemClicked(IItemRenderer<IThingTradeItem> itemRenderer)
    {
        // The plain shop opens a thing hint with the item Id and price; the storage and own-offers
        // subclasses open inventory hints instead.
        _hintResolverContext.ShowThingHint(itemRenderer.Data.Id, itemRenderer.Data.Price, null);
    }

    /// <summary>
    /// Exposed so that subclasses open their hints through this same context.
    /// </summary>
    public HintResolverContext HintResolverContext
    {
        get { return _hintResolverContext; }
    }

    private void ResolveCurrentTab(out int? tabId)
    {
        // Reports null while the panel is hidden, rather than the last tab number.
        tabId = (PanelActive) ? (int?)CurrentTab : null;
    }
}
