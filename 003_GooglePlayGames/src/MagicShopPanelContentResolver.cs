/*
 * Fills the magic shop's tabbed grid with spells received from the server and reacts when a spell
 * is learned. While the panel is active it listens for message id 56, wraps each received item in
 * ShopMagicContentResponseItemDTO and hands the list to SetTabContent. Clicking a spell opens a
 * quick-button hint through a HintResolverContext owned by this resolver. When that context
 * reports a successful action, the matching spells are removed from the visible tab.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Shop;

public class MagicShopPanelContentResolver : BaseThingTabPanelResolver<ShopMagicContentResponseItemDTO, object>
{
    /// <summary>
    /// Created in the constructor and kept until DestroyPanel, which unhooks the success handler,
    /// destroys the context and nulls it, so a second call does nothing.
    /// </summary>
    private HintResolverContext _hintResolverContext;

    public MagicShopPanelContentResolver()
    {
        _hintResolverContext = new HintResolverContext(EThingContextWindow.DEFAULT_WINDOW_BY_LOCATION);
        _hintResolverContext.OnThingHintActionSuccess += OnHintResolverActionSuccess;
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

    private void OnHintResolverActionSuccess(ThingContextActionResponseMessage thingContextActionResponse)
    {
        // Both the removal and the notification happen only while the panel is shown; an inactive
        // panel ignores the event.
        if(base.PanelActive)
        {
            // Only changes for the tab on screen are applied; for example, a change reported for
            // tab 3 while tab 5 is open leaves the grid untouched.
            if (thingContextActionResponse.ChangesInTab != null && thingContextActionResponse.TabId == base.CurrentTab)
            {
                // EndUpdate sits in finally so it runs even if a removal throws, keeping each
                // BeginUpdate paired with an EndUpdate.
                base.BeginUpdate();
                try
                {
                    foreach (ChangesInTabMessage changesInTabMessage in thingContextActionResponse.ChangesInTab)
                    {
                        int itemId = changesInTabMessage.Id;
                        // Each change id is matched against SpellId to find the spell to remove.
                        base.RemoveItem(delegate(ShopMagicContentResponseItemDTO item) {
                            return item.SpellId == itemId;
                        });
                    }
                }
                finally
                {
                    base.EndUpdate();
                }
            }
                
            AirMessageScript.ShowSuccessNotification("messages.shop.magiclearnsuccess");
        }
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

        // The listener is added only when the base activation succeeded, which pairs it with the
        // removal in InternalDeactivatePanel.
        if (result)
        {
            NetworkConnection.Instance.AddMessageListener(56, OnReceiveTabContent);
        }

        return result;        
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object deactivateSelector, bool panelWillBeDestroyed)
    {
        bool result = base.InternalDeactivatePanel(parentController, mainPanel, deactivateSelector, panelWillBeDestroyed);

        if (result)
        {
            NetworkConnection.Instance.RemoveMessageListener(56, OnReceiveTabContent);
        }

        return result;
    }
    
    protected override bool RefreshTabContentItem(ShopMagicContentResponseItemDTO item, ShopMagicContentResponseItemDTO newTabContentItem)
    {
        return false;
    }

    private void OnReceiveTabContent(object msg)
    {
        ShopMagicContentResponseMessage contentMessage = (ShopMagicContentResponseMessage) msg;

        // Only a response that passes ValidateContentResponse for its tab number and window id
        // becomes grid content; any other response is ignored.
        if (ValidateContentResponse(contentMessage.TabNumber, contentMessage.WindowId))
        {
            List<ShopMagicContentResponseItemDTO> newContent = new List<ShopMagicContentResponseItemDTO>();

            foreach (ShopMagicContentResponseItem item in contentMessage.Items)
            {
                newContent.Add(new ShopMagicContentResponseItemDTO(item));
            }

            // The third argument is false where the shop resolver passes NeedFilterPanel, so spell
            // tabs always get a plain ListWrapper.
            SetTabContent(new ListWrapper<ShopMagicContentResponseItemDTO>(newContent), contentMessage.TabNumber, false);
        }
    }

    protected override BaseGridContentPanel<ShopMagicContentResponseItemDTO> InitializeGridContentPanel()
    {
        return UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.MagicShopPanelContentPrefab).GetComponent<MagicShopPanelContent>();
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

    protected override void GridItemClicked(IItemRenderer<ShopMagicContentResponseItemDTO> itemRenderer)
    {
        // Passes the spell id, its price and the open tab; the success handler later compares the
        // tab in the response with CurrentTab.
        _hintResolverContext.ShowQuickButtonHint(EHintType.SPELL, itemRenderer.Data.SpellId, null, itemRenderer.Data.Price, CurrentTab);
    }
}
