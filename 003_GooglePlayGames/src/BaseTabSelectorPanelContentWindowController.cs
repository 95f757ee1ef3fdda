/*
 * Lets the main panel's tab strip drive the content: each tab selection rebuilds the resolvers
 * with the tab id converted to the enum selector T.
 */
using System.Collections.Generic;

public abstract class BaseTabSelectorPanelContentWindowController<T> : BaseStaticPanelContentWindowController<T> 
                                             where T : struct, System.IConvertible
{
    protected abstract IList<TabView> BuildControlTabs();

    protected int MaxVisibleTabsCount { get { return 0; } } 
    protected virtual int SelectedControlTab { get { return 0; } }

    protected override void PrepareMainPanel(StandardContentWindowPanel mainPanel)
    {
        mainPanel.OnTabSelected += OnMainPanelTabSelected;
        mainPanel.SetTabs(BuildControlTabs(), MaxVisibleTabsCount, SelectedControlTab);
    }

    private void OnMainPanelTabSelected(TabView tabview)
    {
        if (!typeof(T).IsEnum)
        {
            throw new System.ApplicationException("TabSelectorPanelContentWindowController param must be Enum, actual: " + typeof(T));
        }
        // Unboxing the int id as T works only when the enum's underlying type is int; for example,
        // tab id 2 becomes the member whose value is 2.
        RebuildContentPanels((T)(object)tabview.Id);
    }
}
