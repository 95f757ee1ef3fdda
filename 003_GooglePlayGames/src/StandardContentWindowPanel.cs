/*
 * Wraps a tab panel and a content area: it swaps a single content panel into PanelContentParent
 * and forwards tab events, lists and selection to TabPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StandardContentWindowPanel : MonoBehaviour
{
    public int PanelId { get; set; }

    [SerializeField] protected TabPanel TabPanel;
    [SerializeField] protected Image PanelContentBackgroundImage;

    [SerializeField] protected Transform PanelContentParent;

    public void AddPanelContent(BaseContentPanel panelContent)
    {
        // Destroy is deferred to the end of the frame and the children are enumerated before the
        // new panel is parented, so the new panel is not removed.
        ClearContent();
        panelContent.transform.SetParent(PanelContentParent, false);
    }

    public void ClearContent()
    {
        if (PanelContentParent != null)
        {
            foreach (Transform panelContent in PanelContentParent)
            {
                Destroy(panelContent.gameObject);
            }
        }
    }

    /// <summary>
    /// Setter only; a missing background image makes it do nothing.
    /// </summary>
    public bool FillPanelContentBackgroundCenter
    {
        set
        {
            if (PanelContentBackgroundImage != null)
            {
                PanelContentBackgroundImage.fillCenter = value;
            }
        }
    }

    public event OnTabSelected OnTabSelected
    {
        // Subscriptions go straight to TabPanel, so it must be assigned before anyone adds a
        // handler.
        add { TabPanel.OnTabSelected += value; }
        remove { TabPanel.OnTabSelected -= value; }
    }

    public IList<TabView> Tabs
    {
        get { return TabPanel.Items; }
    }

    public TabView SelectedTab
    {
        get { return TabPanel.SelectedItem; }
    }

    public void SetTabs(IList<TabView> items, int maxVisibleTabsCount = 0, int selectedItemIndex = 0)
    {
        TabPanel.SetTabs(items, maxVisibleTabsCount, selectedItemIndex);
    }

    public void SetSelectedTabByTabId(int tabId)
    {
        TabPanel.SetSelectedTabByTabId(tabId);
    }

    public void SetWithoutTabsPanelHeader(string captionKey)
    {
        ResourceStrings.LocalizeText(TabPanel.TabHeaderText, captionKey);
    }
}
