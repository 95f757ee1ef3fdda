/*
 * Controls the user menu window: it instantiates the window prefab, defines five tabs and creates
 * the content resolvers that fill the main panel for each tab. Four of those resolvers share one
 * hint resolver context for the inventory window, created together with the list. CloseWindow
 * calls OnDestroy on that shared context and drops it before the base class closes the window.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserMenuController : BaseTabSelectorPanelContentWindowController<UserMenuController.ETabs> {
    public enum EPanelIdentificator {
        MainPanel = 1,
        InventoryGridPanel = 2
    }

    public enum ETabs {
        Inventory = 1,
        Stats = 2,
        Skills = 3,
        SpellBook = 4,
        Professions = 5
    }

    /// <summary>
    /// Shared by the character slots, inventory grid, stats and spell book resolvers; null before
    /// the list is built and after CloseWindow.
    /// </summary>
    private HintResolverContext _hintResolverContext;

    protected override IList<IPanelContentResolver<UserMenuController.ETabs>> BuildPanelContentResolverList() {
        // Created here, so each rebuild of the list replaces the reference; the skills and
        // professions resolvers take no context.
        _hintResolverContext = new HintResolverContext(EThingContextWindow.WINDOW_INVENTORY);
        return new List<IPanelContentResolver<UserMenuController.ETabs>> {
            new PanelCharacterSlotsContentResolver(_hintResolverContext),
            new PanelInventoryGridContentResolver(_hintResolverContext),
            new UserMenuStatsPanelContentResolver(_hintResolverContext),
            new UserMenuSkillPanelContentResolver(), 
            new UserMenuSpellBookPanelContentResolver(_hintResolverContext),
            new UserMenuProfessionsPanelContentResolver()
        };
    }

    protected override BasePanelContentWindow BuildWindow() {
        GameObject controllerObject =
            Object.Instantiate(VisualPrefabsHolder.Instance.UserMenuPanelContentWindowPrefab);
        // GetComponent returns null if the prefab lacks a BasePanelContentWindow component.
        return controllerObject.GetComponent<BasePanelContentWindow>();
    }

    protected override bool NeedRebuildContentPanelsAfterOpen
    {
        // Returns false, telling the base class not to rebuild content panels after opening.
        get { return false; }
    }

    protected override ECanvasType CanvasType
    {
        get { return ECanvasType.UserMenuWindow; }
    }

    protected override IList<TabView> BuildControlTabs() {
        // Each tab id is its ETabs value; for example Stats gets id 2 with the label key
        // messages.usermenu.tabs.params and its icon from AtlasUtils.
        var tabViews = new List<TabView> {
            new TabView((int) ETabs.Inventory, ResourceStrings.GetString("messages.usermenu.tabs.inventory"),
                AtlasUtils.GetCharacterMenuLeftPanelTabs(ETabs.Inventory)),
            new TabView((int) ETabs.Stats, ResourceStrings.GetString("messages.usermenu.tabs.params"),
                AtlasUtils.GetCharacterMenuLeftPanelTabs(ETabs.Stats)),
            new TabView((int) ETabs.Skills, ResourceStrings.GetString("messages.usermenu.tabs.skills"),
                AtlasUtils.GetCharacterMenuLeftPanelTabs(ETabs.Skills)),
            new TabView((int) ETabs.SpellBook, ResourceStrings.GetString("messages.usermenu.tabs.spellbook"),
                AtlasUtils.GetCharacterMenuLeftPanelTabs(ETabs.SpellBook)),
            new TabView((int) ETabs.Professions, ResourceStrings.GetString("messages.usermenu.tabs.professions"),
                AtlasUtils.GetCharacterMenuLeftPanelTabs(ETabs.Professions))
        }
        ;
        return tabViews;
    }

    protected override void CloseWindow() {
        // The null check makes a second close, or a close before the resolver list was built, skip
        // the context cleanup.
        if (_hintResolverContext != null) {
            _hintResolverContext.OnDestroy();
            _hintResolverContext = null;
        }
        base.CloseWindow();
    }
}
