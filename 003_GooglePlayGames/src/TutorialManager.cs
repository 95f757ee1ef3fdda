/*
 * Runs the first tutorial on top of BaseTutorial: CreateState maps an index to its state object,
 * GetStartStateIndex decides whether to begin fresh, resume a saved state or not start, and Clear
 * resets the shared static state. The static helpers let the tutorial states find combat buttons,
 * bottom panel buttons, dialogs, inventory cells and map vertices, mostly through the dependency
 * container by name, returning null or an empty array when the current scene lacks them. Two
 * static flags hold the bottom panel locks, and ApplyLocks writes them onto the buttons whenever a
 * flag changes and after each scene load. TargetCellHex caches its chosen cell per combat data
 * object.
 */
using UnityDI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The first tutorial (TutorialState0 to 14 and 61), and the scene lookups and locks its states
/// use. A character with no experience starts it; a saved persistent state resumes it.
/// </summary>
public class TutorialManager : BaseTutorial
{
    private const short FIRST_STATE = 0;
    // States 0 to 4 teach the first combat.
    private const short LAST_FIRST_COMBAT_STATE = 4;
    // Global map vertices the underground lesson moves between (see TutorialState13).
    private const int UNDERGROUND_EXIT_VERTEX = 0;
    /// <summary>
    /// Like the exit vertex, used as an index into GlobalMapController.Vertices.
    /// </summary>
    private const int UNDERGROUND_SKELETON_VERTEX = 1;

    /// <summary>
    /// Static, so the lock outlives a scene change; BeforeShowAfterSceneLoad reapplies it to the
    /// new panel, and Clear sets it back to true.
    /// </summary>
    private static bool _bottomPanelButtonsEnabled = true;
    /// <summary>
    /// Governs only Link and LeaveTown buttons, as IsExitButton picks them; the other flag governs
    /// all the rest.
    /// </summary>
    private static bool _returnButtonEnabled = true;
    /// <summary>
    /// The combat the cached cell was chosen for; any other CombatData reference, including the
    /// null left by Clear, makes TargetCellHex try a new pick.
    /// </summary>
    private static ICombatData _targetCellCombatData;
    /// <summary>
    /// Returned as is whenever no new pick succeeds; Clear leaves it unchanged.
    /// </summary>
    private static Vector2 _targetCellHex;

    #region BaseTutorial

    /// <summary>
    /// Only these sixteen indices produce a state; 15 to 60 and any other value give null.
    /// </summary>
    protected override ITutorialState CreateState(short index)
    {
        switch (index)
        {
            case 0: return new TutorialState0();
            case 1: return new TutorialState1();
            case 2: return new TutorialState2();
            case 3: return new TutorialState3();
            case 4: return new TutorialState4();
            case 5: return new TutorialState5();
            case 6: return new TutorialState6();
            case 7: return new TutorialState7();
            case 8: return new TutorialState8();
            case 9: return new TutorialState9();
            case 10: return new TutorialState10();
            case 11: return new TutorialState11();
            case 12: return new TutorialState12();
            case 13: return new TutorialState13();
            case 14: return new TutorialState14();
            case 61: return new TutorialState61();
            default: return null;
        }
    }

    /// <summary>
    /// Traced cases: saved 3 in the combat scene gives 3, saved 3 outside it gives -1, saved 7
    /// gives 7 anywhere, saved LAST_STATE gives -1.
    /// </summary>
    protected override short GetStartStateIndex()
    {
        short saved = SavedStateIndex;
        // Negative saved values fall through to the fresh character check below.
        if (saved >= 0)
        {
            // A first combat state saved in a combat resumes in a combat.
            if (saved == ETutorialStateType.LAST_STATE || (saved <= LAST_FIRST_COMBAT_STATE && !IsInCombat()))
            {
                return -1;
            }
            return saved;
        }
        // No experience means no fight yet: the tutorial begins with the first one.
        var userInfo = UserData.UserInfo;
        // A level 1 character with 0 experience outside combat starts at 0; level 2, any
        // experience, or being in the combat scene gives -1.
        return userInfo.Level <= 1 && userInfo.Experience == 0 && !IsInCombat() ? FIRST_STATE : (short)-1;
    }

    /// <summary>
    /// Prefix handed to BaseTutorial for the key of the saved state.
    /// </summary>
    protected override string PrefsKey
    {
        get { return "tutorial_state_"; }
    }

    public override void Clear()
    {
        // The base state is cleared first, then the statics this class owns.
        base.Clear();
        _bottomPanelButtonsEnabled = true;
        _returnButtonEnabled = true;
        _targetCellCombatData = null;
    }

    /// <summary>
    /// A new location builds its bottom panel unlocked, so the current locks are applied again.
    /// </summary>
    protected override void BeforeShowAfterSceneLoad()
    {
        ApplyLocks();
    }

    #endregion

    #region Locks

    /// <summary>
    /// Locks every command button but the attack; the end phase button too when asked.
    /// </summary>
    public static void DisableCombatButtons(bool disableEndPhaseButton)
    {
        // Each lookup may be null in a scene without that button; DisableCommandButton skips
        // nulls.
        DisableCommandButton(ResolveSceneObject<SimpleSectorButtonSelector>("DodgesButton"));
        DisableCommandButton(ResolveSceneObject<SimpleSectorButtonSelector>("MasteriesButton"));
        DisableCommandButton(ResolveSceneObject<SimpleSectorButtonSelector>("UsedThingsButton"));
        // The spells button has its own selector type but goes through the same BaseCommandButton
        // path.
        DisableCommandButton(ResolveSceneObject<ComplexSectorButtonSelector>("SpellsButton"));
        if (disableEndPhaseButton)
        {
            DisableEndPhaseButton();
        }
    }

    private static void DisableCommandButton(BaseCommandButton button)
    {
        // Buttons already disabled are left alone, so Disable is not called twice.
        if (button != null && !button.Disabled)
        {
            button.Disable();
        }
    }

    /// <summary>
    /// The phase no longer ends when its time runs out.
    /// </summary>
    public static void DisableCombatTimer()
    {
        // Null outside the combat scene, in which case nothing is done.
        var timer = ResolveSceneObject<PhaseTimerScript>("PhaseTimer");
        if (timer != null)
        {
            timer.DisableTimer();
        }
    }

    public static void DisableEndPhaseButton()
    {
        var button = GetPhaseCompleteButton();
        if (button != null)
        {
            button.Disable();
        }
    }

    /// <summary>
    /// The bottom panel buttons that do not leave the location.
    /// </summary>
    public static void EnableBottomPanelButtons(bool enable)
    {
        // Stored before applying so that later scene loads reapply the same value.
        _bottomPanelButtonsEnabled = enable;
        ApplyLocks();
    }

    /// <summary>
    /// The bottom panel buttons that leave the location.
    /// </summary>
    public static void EnableReturnButton(bool enable)
    {
        _returnButtonEnabled = enable;
        ApplyLocks();
    }

    /// <summary>
    /// GetBottomPanelButtons includes inactive buttons, so hidden ones get the lock before they
    /// appear; with no bottom panel nothing happens.
    /// </summary>
    private static void ApplyLocks()
    {
        foreach (var button in GetBottomPanelButtons())
        {
            // Example: after EnableReturnButton(false), a LeaveTown button becomes
            // non-interactable while every other button still follows _bottomPanelButtonsEnabled.
            button.button.interactable = IsExitButton(button) ? _returnButtonEnabled : _bottomPanelButtonsEnabled;
        }
    }

    private static bool IsExitButton(BottomPanelButton button)
    {
        // These two object types are the ones treated as leaving the location.
        return button.ObjectType == EObjectType.Link || button.ObjectType == EObjectType.LeaveTown;
    }

    #endregion

    #region Combat

    public static bool IsInCombat()
    {
        // Decided by the active scene's name alone.
        return SceneWorkFlow.IsCurrentScene(EUnityScene.CombatLocation);
    }

    /// <summary>
    /// Server coordinates of the cell the move lesson asks for: the free cell beside the target
    /// nearest to the player, chosen once per combat.
    /// </summary>
    public static Vector2 TargetCellHex
    {
        get
        {
            // A null CombatData makes GetTargetCharacter return null, so the check below stops
            // before MyCharacter is read.
            var combatData = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData;
            var target = GetTargetCharacter();
            // A pick is tried only for a combat other than the cached one and only when both
            // fighters have positions; otherwise the cached cell is returned.
            if (combatData != _targetCellCombatData && target != null && target.HexGridPosition != null && combatData.MyCharacter.HexGridPosition != null)
            {
                var cell = FindNearestFreeNeighbour(combatData, target.HexGridPosition, combatData.MyCharacter.HexGridPosition);
                // The cache is set only when a free neighbour exists, so a surrounded target is
                // retried on the next read.
                if (cell != null)
                {
                    _targetCellCombatData = combatData;
                    // The search works in client coordinates for array bounds, but the stored cell
                    // uses the server ones.
                    _targetCellHex = new Vector2(cell.serverX, cell.serverY);
                }
            }
            // Before any successful pick this is the default (0, 0).
            return _targetCellHex;
        }
    }

    /// <summary>
    /// Checks the six hex neighbours of center and keeps the free one with the least HexUtils.range
    /// to from.
    /// </summary>
    private static OffsetCoord FindNearestFreeNeighbour(ICombatData combatData, OffsetCoord center, OffsetCoord from)
    {
        OffsetCoord nearest = null;
        int nearestRange = int.MaxValue;
        var cells = combatData.Cells;
        for (int direction = 0; direction < 6; direction++)
        {
            var neighbour = HexUtils.getNeighbor(center, direction);
            // Neighbours of an edge cell fall outside the Cells array and are skipped before
            // indexing.
            if (neighbour.clientX < 0 || neighbour.clientY < 0 || neighbour.clientX >= cells.GetLength(0) || neighbour.clientY >= cells.GetLength(1))
            {
                continue;
            }
            var cell = cells[neighbour.clientX, neighbour.clientY];
            // Neither a missing cell nor an occupied one can be the target cell.
            if (cell == null || cell.occupiedBy != null)
            {
                continue;
            }
            int range = HexUtils.range(neighbour, from);
            // Strict comparison keeps the earlier direction on ties: ranges 3, 2, 2 for directions
            // 0, 1, 2 choose direction 1.
            if (range < nearestRange)
            {
                nearest = neighbour;
                nearestRange = range;
            }
        }
        // Null when all six neighbours are out of bounds, missing or occupied.
        return nearest;
    }

    /// <summary>
    /// The first living fighter of another team than the player's.
    /// </summary>
    public static AbstractCharacter GetTargetCharacter()
    {
        var combatData = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData;
        if (combatData == null || combatData.MyCharacter == null)
        {
            // No combat data or no own character means no target.
            return null;
        }
        // When several enemies live, the enumeration order of Characters.Values decides which one
        // is returned.
        foreach (var character in combatData.Characters.Values)
        {
            if (character.Team != combatData.MyCharacter.Team && !character.Dead)
            {
                return character;
            }
        }
        return null;
    }

    public static EndPhaseButton GetPhaseCompleteButton()
    {
        return ResolveSceneObject<EndPhaseButton>("EndPhaseButton");
    }

    public static GameObject GetDodgesButton()
    {
        var button = ResolveSceneObject<SimpleSectorButtonSelector>("DodgesButton");
        // Null when the scene has no registered dodges button.
        return button != null ? button.gameObject : null;
    }

    /// <summary>
    /// The dodges shown while the dodges menu is open.
    /// </summary>
    public static SubMenuButton[] GetDodgeButtons()
    {
        var button = ResolveSceneObject<SimpleSectorButtonSelector>("DodgesButton");
        if (button == null)
        {
            return new SubMenuButton[0];
        }
        // GetComponentsInChildren without true skips inactive sub buttons, so only visible dodges
        // are returned.
        return button.GetComponent<SectorSelector>().SubButtonRoot.GetComponentsInChildren<SubMenuButton>();
    }

    public static SubMenuButton GetBreakDodgeButton()
    {
        var buttons = GetDodgeButtons();
        // The first dodge in hierarchy order is taken as the break dodge.
        return buttons.Length > 0 ? buttons[0] : null;
    }

    public static Button GetConfirmActionDialogConfirmButton()
    {
        // Null when no such object is registered or it carries no Button.
        return GetButton(ResolveSceneObject<ButtonClickCallback>("ConfirmActionDialogConfirmButton"));
    }

    public static Button GetConfirmActionDialogCancelButton()
    {
        return GetButton(ResolveSceneObject<ButtonClickCallback>("ConfirmActionDialogCancelButton"));
    }

    #endregion

    #region Locations

    public static BottomPanelButton GetBottomPanelButton(EObjectType objectType)
    {
        // First match in hierarchy order, inactive buttons included.
        foreach (var button in GetBottomPanelButtons())
        {
            if (button.ObjectType == objectType)
            {
                return button;
            }
        }
        return null;
    }

    public static Button GetLocationExitButton()
    {
        // Whichever exit comes first in hierarchy order, a Link or a LeaveTown button.
        foreach (var button in GetBottomPanelButtons())
        {
            if (IsExitButton(button))
            {
                return button.button;
            }
        }
        return null;
    }

    private static BottomPanelButton[] GetBottomPanelButtons()
    {
        // Resolved without a name; if the registered panel is not a Component the cast gives null
        // and an empty array follows.
        var bottomPanel = ResolveSceneObject<IBottomPanel>(null) as Component;
        // Passing true includes inactive buttons.
        return bottomPanel != null ? bottomPanel.GetComponentsInChildren<BottomPanelButton>(true) : new BottomPanelButton[0];
    }

    public static Button GetInventoryMenuButton()
    {
        var view = BaseLocationView.GetInstance();
        // Null when there is no location view or it has no left bottom menu.
        return view != null && view.LeftBottomMenuScript != null ? view.LeftBottomMenuScript.InventoryMenuButton : null;
    }

    public static NpcFaceWidget GetFace(int questId)
    {
        // FindObjectsOfType returns only active objects; faces without Data are skipped.
        foreach (var face in Object.FindObjectsOfType<NpcFaceWidget>())
        {
            if (face.Data != null && face.Data.FaceMessage.QuestId == questId)
            {
                return face;
            }
        }
        return null;
    }

    public static QuestDialog GetQuestDialog()
    {
        var questController = DependencyContainer.ResolveController<QuestController>();
        // Null in scenes without a quest controller.
        return questController != null ? questController.QuestDialog : null;
    }

    /// <summary>
    /// The first answer of the open quest dialog, which holds one quest's phrase at a time.
    /// </summary>
    public static Button GetQuestForwardButton(int questId)
    {
        var questDialog = GetQuestDialog();
        var forwards = questDialog != null ? questDialog.GetActiveQuestForwardWidgetManager() : null;
        // Null when there is no dialog, no active forward manager or no answers in it.
        if (forwards == null || forwards.Widgets.Count == 0)
        {
            return null;
        }
        return forwards.Widgets[0].GetComponent<Button>();
    }

    public static ScoutingDialog GetScoutingDialog()
    {
        return ScoutingDialog.CurrentInstance;
    }

    public static Transform GetUndergroundExitTransform()
    {
        return GetGlobalMapVertexTransform(UNDERGROUND_EXIT_VERTEX);
    }

    public static Transform GetUndergroundSceletonTransform()
    {
        return GetGlobalMapVertexTransform(UNDERGROUND_SKELETON_VERTEX);
    }

    private static Transform GetGlobalMapVertexTransform(int vertex)
    {
        var globalMapController = DependencyContainer.ResolveController<GlobalMapController>();
        // Null when there is no map controller, its vertices are not built yet, or the index is
        // past the end.
        if (globalMapController == null || globalMapController.Vertices == null || vertex >= globalMapController.Vertices.Length)
        {
            return null;
        }
        var vertexGameObject = globalMapController.Vertices[vertex].VertexGameObject;
        return vertexGameObject != null ? vertexGameObject.transform : null;
    }

    #endregion

    #region User menu

    public static BasePanelContentWindow GetUserMenuWindow()
    {
        // Found by the name Unity gives an instantiated copy of the prefab, its name plus
        // "(Clone)"; GameObject.Find only sees active objects, so a renamed or inactive window is
        // not found.
        var window = GameObject.Find(VisualPrefabsHolder.Instance.UserMenuPanelContentWindowPrefab.name + "(Clone)");
        return window != null ? window.GetComponent<BasePanelContentWindow>() : null;
    }

    public static InventoryThingGrid GetInventoryGrid()
    {
        var window = GetUserMenuWindow();
        if (window == null)
        {
            return null;
        }
        var grids = window.GetComponentsInChildren<InventoryThingGrid>();
        // The first grid in hierarchy order is used.
        return grids.Length > 0 ? grids[0] : null;
    }

    /// <summary>
    /// The inventory cell showing a necklace.
    /// </summary>
    public static ItemRenderer<InventoryThingTabContentDto> GetAmulet()
    {
        var grid = GetInventoryGrid();
        if (grid == null)
        {
            return null;
        }
        foreach (var itemRenderer in grid.GetComponentsInChildren<ItemRenderer<InventoryThingTabContentDto>>())
        {
            // Renderers without data are skipped; the first necklace in hierarchy order wins.
            if (itemRenderer.Data != null && itemRenderer.Data.SubType == EThingSubType.NECKLACE)
            {
                return itemRenderer;
            }
        }
        return null;
    }

    /// <summary>
    /// The dress button of the open thing hint, the one green button it makes.
    /// </summary>
    public static Button GetPutOnThingButton()
    {
        var hintDialog = Object.FindObjectOfType<ThingHintDialog>();
        if (hintDialog == null)
        {
            return null;
        }
        // Matched by clone name in the same way as the user menu window.
        var buttonName = VisualPrefabsHolder.Instance.GreenButtonPrefab.name + "(Clone)";
        foreach (var button in hintDialog.GetComponentsInChildren<Button>())
        {
            if (button.name == buttonName)
            {
                return button;
            }
        }
        return null;
    }

    public static TabButton FindSkillsTabButton()
    {
        var window = GetUserMenuWindow();
        if (window == null)
        {
            return null;
        }
        foreach (var tabPanel in window.GetComponentsInChildren<TabPanel>())
        {
            foreach (var tabButton in tabPanel.GetComponentsInChildren<TabButton>())
            {
                // Each button's Index is checked against its panel's Items before the lookup, and
                // the item Id is compared with the Skills tab value.
                if (tabPanel.Items != null && tabButton.Index >= 0 && tabButton.Index < tabPanel.Items.Count &&
                    tabPanel.Items[tabButton.Index].Id == (int)UserMenuController.ETabs.Skills)
                {
                    return tabButton;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The panel holding the two class skill tree toggles.
    /// </summary>
    public static GameObject FindClassSkillsPanel()
    {
        var skillPanelContent = Object.FindObjectOfType<UserMenuSkillPanelContent>();
        // The toggles' common parent is taken from LeftTreeToggle.
        return skillPanelContent != null ? skillPanelContent.LeftTreeToggle.transform.parent.gameObject : null;
    }

    #endregion

    private static Button GetButton(Component component)
    {
        return component != null ? component.GetComponent<Button>() : null;
    }

    /// <summary>
    /// Null when the current scene has no such object.
    /// </summary>
    private static T ResolveSceneObject<T>(string name) where T : class
    {
        // A ContainerException from Resolve becomes null, so callers only test for null; other
        // exceptions still propagate.
        try
        {
            return DependencyContainer.GetContainer().Resolve<T>(name);
        }
        catch (ContainerException)
        {
            return null;
        }
    }
}
