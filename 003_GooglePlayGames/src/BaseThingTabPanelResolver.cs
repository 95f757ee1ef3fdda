/*
 * Shows server-provided thing tabs and their contents in a grid, either inside the main panel or
 * in an extra panel added under an id from the subclass. Activation creates the grid, attaches it,
 * listens for the tab list and requests it for the subclass's context window. The tab list
 * response fills the tab strip, and a tab selection either shows cached content or requests it;
 * subclasses pass responses back through SetTabContent. RemoveItem and
 * ChangeTabContentCountableItem edit only the list being shown. Responses are accepted only for
 * the current tab and a matching window id, where the by-location window is matched against the
 * user's current location.
 */
using System.Collections;
using System.Collections.Generic;
using Transport.Messages.Requests.Things.Thingtabs;
using Transport.Messages.Responses.Things.Thingtabs;
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseThingTabPanelResolver<T, TK> : BasePanelContentResolver<TK> where T : ITabContentItem
{
    private StandardContentWindowPanel _currentPanel;
    private BaseGridContentPanel<T> _panelContent;
    private int _currentTab;
    /// <summary>
    /// True after an empty tab list; tab selections then show empty content instead of requesting
    /// it.
    /// </summary>
    private bool _serverSendEmptyTabList;

    protected abstract bool IsCanPanelActivate(TK activateSelector);
    protected abstract bool IsCanPanelDeactivate(TK deactivateSelector);
    protected abstract BaseGridContentPanel<T> InitializeGridContentPanel();
    protected abstract int? GetAdditionalPanelIdentificator();
    protected abstract EThingContextWindow ContextWindow { get; }
    protected abstract int MaxTabCount { get; }
    protected abstract void GridItemClicked(IItemRenderer<T> itemRenderer);

 
    /// <summary>
    /// Keyed by tab id and filled only with the first content set for each tab;
    /// ContentFilteredCache keeps the matching filtered flag under the same key.
    /// </summary>
    protected Dictionary<int, ListWrapper<T>> TabContentCache = new Dictionary<int, ListWrapper<T>>();
    protected Dictionary<int, bool> ContentFilteredCache = new Dictionary<int, bool>();

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel,
        TK activateSelector)
    {
        if (IsCanPanelActivate(activateSelector))
        {
            NetworkConnection.Instance.AddMessageListener((int) ResponseConsts.THING_TYPE_TABS_RESPONSE,
                OnThingTypeTabsResponse);
            // A new grid is created on every activation, and its clicks are routed to the
            // subclass.
            _panelContent = InitializeGridContentPanel();
            _panelContent.OnItemClickEvent += GridItemClicked;

            var panelIdentificator = GetAdditionalPanelIdentificator();
            if (panelIdentificator != null)
            {
                // With an extra id, a new panel from the standard prefab takes up spare width
                // through flexibleWidth 1 and is registered with the parent controller under that
                // id; otherwise the main panel is used.
                _currentPanel = Object.Instantiate(VisualPrefabsHolder.Instance.StandardContentWindowPanelPrefab)
                    .GetComponent<StandardContentWindowPanel>();
                var panelLayoutElement = _currentPanel.GetComponent<LayoutElement>();
                panelLayoutElement.flexibleWidth = 1;
                parentController.AddPanel(_currentPanel, panelIdentificator.Value);
            }
            else
            {
                _currentPanel = mainPanel;
            }
            _currentPanel.AddPanelContent(_panelContent);

            _currentPanel.OnTabSelected += OnTabSelected;
            NetworkConnection.Instance.SendRequest(new GetThingsTabsRequest((int) ContextWindow));

            return true;
        }
        return false;
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel,
        TK deactivateSelector, bool panelWillBeDestroyed)
    {
        // panelWillBeDestroyed skips the selector check, so a closing window always removes the
        // listener and detaches the panels.
        if (panelWillBeDestroyed || IsCanPanelDeactivate(deactivateSelector))
        {
            NetworkConnection.Instance.RemoveMessageListener((int) ResponseConsts.THING_TYPE_TABS_RESPONSE,
                OnThingTypeTabsResponse);
            var panelIdentificator = GetAdditionalPanelIdentificator();
            if (panelIdentificator != null)
            {
                parentController.RemovePanel(panelIdentificator.Value);
            }
            _currentPanel.OnTabSelected -= OnTabSelected;
            if (_panelContent != null)
            {
                _panelContent.OnItemClickEvent -= GridItemClicked;    
            }
            // The tab caches are not cleared, so content cached before deactivation is shown again
            // after reactivation without a request.
            _panelContent = null;
            _currentPanel = null;
            return true;
        }
        return false;
    }

    private void OnThingTypeTabsResponse(object msg)
    {
        var response = (ThingTypeTabsResponseMessage) msg;
        // Ignored when the panel is inactive, the window id does not match, or no panel is
        // attached.
        if (PanelActive && CheckResponseByContextWindow(response.WindowId) && _currentPanel != null)
        {
            IList<TabView> tabViews = new List<TabView>();
            // An empty tab list is replaced by one invisible tab; until a non-empty list arrives every
            // tab selection shows empty content and asks the server for nothing.
            _serverSendEmptyTabList = false;
            if (response.TabIds.Count == 0)
            {
                response.TabIds.Add((int) EThingTabType.INVISIBLE_TAB_LIST);
                _serverSendEmptyTabList = true;
            }
            foreach (var tabId in response.TabIds)
            {
                // Each tab's caption and image come from its id, which is cast to EThingTabType to
                // choose the atlas image.
                tabViews.Add(new TabView(tabId, GetTabCaption(tabId), AtlasUtils.GetThingTabImage((EThingTabType) tabId)));
            }
            // MaxTabCount limits the visible tabs, and 0 selects the first tab.
            _currentPanel.SetTabs(tabViews, MaxTabCount, 0);
        }
    }

    protected virtual string GetTabCaption(int tabId)
    {
        // The caption key is built from the id, e.g. tab 4 uses "gui.tabs.thingtabs.tab4";
        // subclasses may override this.
        return ResourceStrings.GetString("gui.tabs.thingtabs.tab" + tabId);
    }

    protected bool ValidateContentResponse(int tab, int contextWindow)
    {
        return tab == CurrentTab && CheckResponseByContextWindow(contextWindow);
    }

    protected bool CheckResponseByContextWindow(int windowId)
    {
        // The current location is resolved from the dependency container on every call, so a
        // location change takes effect for the next response.
        return ContextWindow == EThingContextWindow.DEFAULT_WINDOW_BY_LOCATION
                   ? windowId == DependencyContainer.GetContainer().Resolve<IUserData>().CurrentLocationId
                   : windowId == (int)ContextWindow;
    }

    protected virtual bool NeedCacheTabContent
    {
        get { return true; }
    }

    public int CurrentTab
    {
        get { return _currentTab; }
    }

    public override void InitializeAfterFirstActivatePanel()
    {
    }

    private void OnTabSelected(TabView tab)
    {
        if (!_serverSendEmptyTabList)
        {
            _currentTab = tab.Id;
            if (NeedCacheTabContent && TabContentCache.ContainsKey(tab.Id))
            {
                SetTabContent(TabContentCache[tab.Id], tab.Id, ContentFilteredCache[tab.Id]);
            }
            else
            {
                // Only when the grid already shows a list is it replaced by an empty one, with the
                // empty-content text suppressed and a loading indicator shown while the request is
                // pending.
                if (_panelContent != null && _panelContent.TabContent != null)
                {
                    _panelContent.DisableShowEmptyContentString = true;
                    _panelContent.TabContent = new ListWrapper<T>(new List<T>());
                    _panelContent.ShowLoadingIndicator();
                }

                // The request uses the tab just stored, so ValidateContentResponse later rejects
                // answers for tabs selected earlier.
                NetworkConnection.Instance.SendRequest(new GetTabContentRequest(CurrentTab, (int) ContextWindow));
            }
        }
        else
        {
            // _currentTab keeps its previous value here, and with caching on, this empty list is
            // cached under the invisible tab's id.
            SetTabContent(new ListWrapper<T>(new List<T>()), (int) EThingTabType.INVISIBLE_TAB_LIST, false);
        }
    }

    protected virtual void SetTabContent(ListWrapper<T> content, int tabId, bool contentFiltered)
    {
        // Later content for an already cached tab is shown but does not replace the cache entry.
        if (NeedCacheTabContent && !TabContentCache.ContainsKey(tabId))
        {
            TabContentCache.Add(tabId, content);
            ContentFilteredCache.Add(tabId, contentFiltered);
        }
        // Content is cached even while the panel is inactive, but it is displayed only while the
        // panel is active and has a grid.
        if (PanelActive && _panelContent != null)
        {
            _panelContent.ContentFiltered = contentFiltered;
            _panelContent.TabContent = content;
        }
    }

    protected void BeginUpdate()
    {
        if (_panelContent != null)
        {
            _panelContent.TabContent.BeginUpdate();
        }
    }

    protected void EndUpdate()
    {
        if (_panelContent != null)
        {
            _panelContent.TabContent.EndUpdate();
        }
    }
    protected delegate bool NeedRemoveItemCallback(T item);

    protected void RemoveItem(NeedRemoveItemCallback callback)
    {
        if (PanelActive && _panelContent != null)
        {
            var tabContent = _panelContent.TabContent;
            // Scans from the end and removes only the first match found there, that is, the last
            // matching item in the list.
            for (var i = tabContent.Content.Count - 1; i > -1; i--)
            {
                var item = tabContent.Content[i];
                if (callback(item))
                {
                    tabContent.RemoveItem(item);
                    break;
                }
            }
        }
    }

    protected void ChangeTabContentCountableItem(T item)
    {
        if (PanelActive && _panelContent != null)
        {
            var tabContent = _panelContent.TabContent;
            for (var i = tabContent.Content.Count - 1; i > -1; i--)
            {
                var contentItem = tabContent.Content[i];
                // T's Equals decides which shown entry an update belongs to: quantity 0 removes
                // it, otherwise the view refreshes only if RefreshTabContentItem reports a change.
                if (contentItem.Equals(item))
                {
                    if (item.Quantity == 0)
                    {
                        tabContent.RemoveItem(contentItem);
                    }
                    else
                    {
                        if (RefreshTabContentItem(contentItem, item))
                        {
                            contentItem.Refresh();
                        }
                    }
                    return;
                }
            }
            // An update with no matching entry is added only when its quantity is positive.
            if (item.Quantity > 0)
            {
                if (item is System.IComparable<T>)
                {
                    var count = tabContent.Content.Count;
                    var index = 0;
                    // Skips every leading item that compares greater than or equal to the new one,
                    // so the new item goes after its equals in a descending list; e.g. inserting 5
                    // into 9,5,5,2 gives index 3.
                    while (index < count && ((System.IComparable<T>) tabContent.Content[index]).CompareTo(item) >= 0)
                    {
                        ++index;
                    }
                    tabContent.AddItem(item, index);
                }
                else
                {
                    tabContent.AddItem(item);
                }
            }
        }
    }

    public StandardContentWindowPanel CurrentPanel { get { return _currentPanel; } }

    /// <summary>
    /// Copies the changed fields from the update onto the shown item and returns true if any
    /// changed.
    /// </summary>
    protected abstract bool RefreshTabContentItem(T item, T newTabContentItem);
}
