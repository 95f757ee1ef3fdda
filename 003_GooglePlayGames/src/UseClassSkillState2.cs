/*
 * Walks the player through opening the inventory, choosing the skills tab and picking a class
 * skill tree, then completes. The inventory button and the menu's close button both re-run Show a
 * frame later, and Show picks its hint by whether the user menu window is open. Tab selection
 * switches between the class-skill hint and the skills-tab hint. A change on either tree toggle
 * shows the final hint, marks the tutorial done, and completes after seven seconds or when the
 * menu is closed, whichever comes first. Destroy detaches every handler it can still find.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UseClassSkillState2 : TutorialStateBase
{
    private bool _needReopenHelper;
    /// <summary>
    /// Set once a skill tree toggle changes, so closing the menu can complete the state before the
    /// seven-second timer ends.
    /// </summary>
    private bool _tutorialComplete;
    public UseClassSkillState2()
    {
    }

    public override void AfterSceneLoadCompleteInit()
    {
        base.AfterSceneLoadCompleteInit();
        Button inventoryButton = TutorialManager.GetInventoryMenuButton();
        if (inventoryButton != null)
        {
            // Hooked after scene load so the inventory button exists; it stays attached until
            // Destroy.
            inventoryButton.onClick.AddListener(OnInventoryMenuClickHandler);
        }
    }

    public override void Show()
    {
        base.Show();

        if (_needReopenHelper)
        {
            HelperFactory.Hide();
            _needReopenHelper = false;
        }

        BasePanelContentWindow userMenuWindow = TutorialManager.GetUserMenuWindow();
        if (userMenuWindow == null)
        {
            HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.use_class_skill_state_2_1")));
            HelperArrow.Show(EHelperArrowType.Inventory);
            // Priority is Low while the menu is closed and High while it is open.
            // SetCanvasBySortOrder at the end of Show applies it.
            SortPriority = ETutorialSortOrderPriority.Low;
        }
        else
        {
            ShowSelectSkillsTabState();
            SortPriority = ETutorialSortOrderPriority.High;
            userMenuWindow.CloseButtonClicked += UserMenuWindowOnCloseButtonClicked;

            // Relies on the menu window's child layout: if the hierarchy changes, GetChild throws
            // for a missing index or GetComponent returns null.
            TabPanel tabPanel = userMenuWindow.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<TabPanel>();
            // Show can run several times, so the same handler can be attached to the close button
            // more than once.
            tabPanel.OnTabSelected -= TabPanelOnOnTabSelected;
            tabPanel.OnTabSelected += TabPanelOnOnTabSelected;
        }

        SetCanvasBySortOrder();
    }

    private void TabPanelOnOnTabSelected(TabView tabView)
    {
        if (_needReopenHelper)
        {
            HelperFactory.Hide();
            _needReopenHelper = false;
        }

        // Tab 3 leads to the class-skill hint; any other tab repeats the prompt to select the
        // skills tab.
        if (tabView.Id == 3)
        {
            HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.use_class_skill_state_2_2")));
            HelperArrow.Show(EHelperArrowType.ClassSkills);

            // Finds the skill panel by its instantiated object name. If it is not found, the
            // toggles stay unhooked until tab 3 is selected again.
            GameObject userMenuSkillPanelContent = GameObject.Find("UserMenuSkillPanelContent(Clone)");
            if (userMenuSkillPanelContent != null)
            {
                UserMenuSkillPanelContent userMenuSkillPanelContentComponent = userMenuSkillPanelContent.GetComponent<UserMenuSkillPanelContent>();
                // Removing before adding keeps one listener per toggle across repeated selections
                // of tab 3.
                userMenuSkillPanelContentComponent.LeftTreeToggle.onValueChanged.RemoveListener(OnClassSkillsTreeSelected);
                userMenuSkillPanelContentComponent.RightTreeToggle.onValueChanged.RemoveListener(OnClassSkillsTreeSelected);
                userMenuSkillPanelContentComponent.LeftTreeToggle.onValueChanged.AddListener(OnClassSkillsTreeSelected);
                userMenuSkillPanelContentComponent.RightTreeToggle.onValueChanged.AddListener(OnClassSkillsTreeSelected);              
            }
        }
        else
        {
            ShowSelectSkillsTabState();
        }
    }

    /// <summary>
    /// Runs for both checked and unchecked changes because the value is ignored.
    /// </summary>
    private void OnClassSkillsTreeSelected(bool arg0)
    {
        HelperBase helper = HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.use_class_skill_state_2_3")));
        // With the arrow hidden, the next line moves the helper 340 parent-scaled units below the
        // screen top. For example, a height of 1080 and a parent lossy scale of 1.5 give y = 1080
        // - 510 = 570.
        HelperArrow.Hide();
        //position fix for delete arrow
        helper.transform.position = new Vector3(helper.transform.position.x, Screen.height - 340 * helper.transform.parent.transform.lossyScale.y, helper.transform.position.z);

        _tutorialComplete = true;

        BaseLocationView.ExecuteCoroutine(FinishState());
    }

    private IEnumerator FinishState()
    {
        yield return new WaitForSeconds(7f);
        // The IsComplete check stops a second completion if closing the menu already completed the
        // state.
        if (!IsComplete)
        {
            FireOncompleteEvent();
        }
    }

    private void ShowSelectSkillsTabState()
    {
        HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.use_class_skill_state_2_4")));
        HelperArrow.Show(EHelperArrowType.SkillsTabButton);
    }

    private void UserMenuWindowOnCloseButtonClicked()
    {
        BaseLocationView.ExecuteCoroutine(AfterInventoryCloseCoroutine());
    }

    private IEnumerator AfterInventoryCloseCoroutine()
    {
        // Инвентарь убирается с экрана немного позднее, чем вызывается метод выскакивания подсказки
        // Делаем разрешение следующего шага на следующем кадре
        yield return null;

        // If a skill tree was chosen, the close completes the state; otherwise Show runs again and
        // picks its hint by whether the menu window is still there.
        if (_tutorialComplete && !IsComplete)
        {
            FireOncompleteEvent();
        }
        else
        {
            Show();
        }
    }

    private void OnInventoryMenuClickHandler()
    {
        BaseLocationView.ExecuteCoroutine(ShowSkillsTabState());
    }

    private IEnumerator ShowSkillsTabState()
    {
        yield return null;

        Show();
    }

    protected override bool HideByDialogOpenning
    {
        get
        {
            return false;
        }
    }

    public override void Destroy()
    {
        BasePanelContentWindow userMenuWindow = TutorialManager.GetUserMenuWindow();
        if (userMenuWindow != null)
        {
            userMenuWindow.CloseButtonClicked -= UserMenuWindowOnCloseButtonClicked;
            TabPanel tabPanel = userMenuWindow.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<TabPanel>();
            if (tabPanel != null)
            {
                tabPanel.OnTabSelected -= TabPanelOnOnTabSelected;
            }
        }

        // The skill panel is looked up by name again because no reference to it is kept; if it is
        // gone, nothing is removed.
        GameObject userMenuSkillPanelContent = GameObject.Find("UserMenuSkillPanelContent(Clone)");
        if (userMenuSkillPanelContent != null)
        {
            UserMenuSkillPanelContent userMenuSkillPanelContentComponent = userMenuSkillPanelContent.GetComponent<UserMenuSkillPanelContent>();
            if (userMenuSkillPanelContentComponent != null)
            {
                userMenuSkillPanelContentComponent.LeftTreeToggle.onValueChanged.RemoveListener(OnClassSkillsTreeSelected);
                userMenuSkillPanelContentComponent.RightTreeToggle.onValueChanged.RemoveListener(OnClassSkillsTreeSelected);
            }
        }

        Button inventoryButton = TutorialManager.GetInventoryMenuButton();
        if (inventoryButton != null)
        {
            inventoryButton.onClick.RemoveListener(OnInventoryMenuClickHandler);
        }

        base.Destroy();
    }

    public override bool IsPersistent
    {
        get
        {
            return true;
        }
    }
}
