/*
 * Specializes thing-tab panels for inventory content: it fills the grid from inventory responses
 * and applies item changes reported by hint actions to the open tab. It links to a shared hint
 * resolver context in both directions, handing it a callback that reports the current tab and
 * subscribing to its action-success event; DestroyPanel undoes both. The inventory response
 * listener is added only when base activation succeeds and removed only when base deactivation
 * succeeds, so it exists only while the panel is active. Tab content is never cached, so every tab
 * selection asks the server again.
 */
using System.Collections.Generic;
using Transport.Messages.Responses.Things;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Thingtabs;
using UnityEngine;

public abstract class BaseInventoryThingTabPanelResolver<T> : BaseThingTabPanelResolver<InventoryThingTabContentDto, T>
{
    private readonly HintResolverContext _hintResolverContext;

    protected abstract string GetActionSuccessNotificationString();

    protected BaseInventoryThingTabPanelResolver(HintResolverContext hintResolverContext)
    {
        _hintResolverContext = hintResolverContext;
        // Reports null while the panel is inactive, even though CurrentTab still holds the last
        // selected tab.
        _hintResolverContext.ResolveCurrentTabCallback = (out int? tabId)
            =>
            {
                tabId = PanelActive ? CurrentTab : (int?) null;
            };
        _hintResolverContext.OnThingHintActionSuccess += OnHintResolverActionSuccess;
    }

    private void OnHintResolverActionSuccess(ThingContextActionResponseMessage thingContextActionResponse)
    {
        if (PanelActive)
        {
            // Changes are applied only to the tab being shown, but the success notification below
            // appears for any action while the panel is active.
            if (thingContextActionResponse.ChangesInTab != null && thingContextActionResponse.TabId == CurrentTab)
            {
                // The finally block keeps BeginUpdate and EndUpdate paired even if applying a
                // change throws.
                BeginUpdate();
                try
                {
                    foreach (var changeMsg in thingContextActionResponse.ChangesInTab)
                    {
                        ChangeTabContentCountableItem(new InventoryThingTabContentDto(changeMsg));
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
            // A null string from the subclass suppresses the notification.
            var notificationString = GetActionSuccessNotificationString();
            if (notificationString != null)
            {
                AirMessageScript.ShowSuccessNotification(notificationString);
            }
        }
    }

    protected override BaseGridContentPanel<InventoryThingTabContentDto> InitializeGridContentPanel()
    {
        return Object.Instantiate(VisualPrefabsHolder.Instance.InventoryPanelContentPrefab)
            .GetComponent<InventoryPanelContent>();
    }

    protected override void GridItemClicked(IItemRenderer<InventoryThingTabContentDto> itemRenderer)
    {
        // The hint receives the item's thing id, inventory id, quantity and the tab it was clicked
        // in.
        _hintResolverContext.ShowInventoryHint(itemRenderer.Data.ThingId, itemRenderer.Data.InventoryId,
            itemRenderer.Data.Quantity, CurrentTab);
    }

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel,
        T activateSelector)
    {
        var result = base.InternalActivatePanel(parentController, mainPanel, activateSelector);
        if (result)
        {
            NetworkConnection.Instance.AddMessageListener((int) ResponseConsts.THING_TAB_INVENTORY_RESPONSE,
                OnReceiveTabContent);
        }
        return result;
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel,
        T deactivateSelector, bool panelWillBeDestroyed)
    {
        var result = base.InternalDeactivatePanel(parentController, mainPanel, deactivateSelector, panelWillBeDestroyed);
        if (result)
        {
            NetworkConnection.Instance.RemoveMessageListener((int) ResponseConsts.THING_TAB_INVENTORY_RESPONSE,
                OnReceiveTabContent);
        }
        return result;
    }

    public override void DestroyPanel()
    {
        _hintResolverContext.OnThingHintActionSuccess -= OnHintResolverActionSuccess;
        _hintResolverContext.ResolveCurrentTabCallback = null;
    }

    private void OnReceiveTabContent(object msg)
    {
        var response = (ThingTabInventoryResponseMessage) msg;
        // Late answers are dropped, e.g. a response for tab 2 that arrives after the user switched
        // to tab 3.
        if (ValidateContentResponse(response.TabNumber, response.WindowId))
        {
            var contentList = new List<InventoryThingTabContentDto>();
            // Each inventory of each thing becomes its own grid item, so a thing held in two
            // inventories yields two entries.
            foreach (var thingMessage in response.Things)
            {
                foreach (var inventoryMessage in thingMessage.Inventories)
                {
                    contentList.Add(new InventoryThingTabContentDto(thingMessage, inventoryMessage));
                }
            }
            // With caching off, SetTabContent only displays this list and marks it unfiltered.
            SetTabContent(new ListWrapper<InventoryThingTabContentDto>(contentList), response.TabNumber, false);
        }
    }

    /// <summary>
    /// Turning the base cache off makes OnTabSelected send a content request on every selection.
    /// </summary>
    protected override bool NeedCacheTabContent
    {
        get { return false; }
    }

    /// <summary>
    /// Copies only quantity and usability onto the shown item and returns whether either changed; a
    /// true result makes the base class refresh that item's view.
    /// </summary>
    protected override bool RefreshTabContentItem(InventoryThingTabContentDto item, InventoryThingTabContentDto newTabContentItem)
    {
        var result = false;
        if (item.Quantity != newTabContentItem.Quantity)
        {
            item.Quantity = newTabContentItem.Quantity;
            result = true;
        }
        if (item.CanUse != newTabContentItem.CanUse)
        {
            item.CanUse = newTabContentItem.CanUse;
            result = true;
        }
        return result;
    }
}
