/*
 * Drives the professions panel of the user menu: four category toggles, a list of professions, and
 * a detail pane with action buttons. The panel only raises events (category chosen, profession
 * chosen, action button clicked), and its owner answers by calling UpdateView,
 * UpdateSingleProfessionView or ShowProfessionDetail. A loading indicator is shown in Awake and
 * hidden by the first UpdateView. _currentButton holds the chosen category and suppresses repeated
 * category events unless a selection is forced through CurrentButton.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Handler for a click on a detail-pane action button; it receives the profession's ability and
/// which button was pressed.
/// </summary>
public delegate void ProfessionAction(EAbility ability, EProfessionDetailViewButton actionButton);

public class UserMenuProfessionsPanelContent : BaseContentPanel
{
    #region Fields
    #region Selection View
    /// <summary>
    /// Read from the list manager's object in Awake and assigned to every list item's toggle, so
    /// only one profession in the list is on at a time.
    /// </summary>
    private ToggleGroup _toggleGroup;

    [SerializeField]
    protected Text SurvivalSelectorText;

    [SerializeField]
    protected Image SurvivalSelectorImage;

    [SerializeField]
    protected Toggle SurvivalSelectorToggle;

    [SerializeField]
    protected Text LootSelectorText;

    [SerializeField]
    protected Image LootSelectorImage;

    [SerializeField]
    protected Toggle LootSelectorToggle;

    [SerializeField]
    protected Text CraftSelectorText;

    [SerializeField]
    protected Image CraftSelectorImage;

    [SerializeField]
    protected Toggle CraftSelectorToggle;

    [SerializeField]
    protected Text OtherProfessionsSelectorText;

    [SerializeField]
    protected Image OtherProfessionsSelectorImage;

    [SerializeField]
    protected Toggle OtherProfessionsSelectorToggle;

    [SerializeField]
    protected Transform RootForProfessions;

    [SerializeField]
    protected GameObject ProfessionListWrapper;

    [SerializeField]
    protected ProfessionListWidgetManager ProfessionListWidgetManager;
    #endregion

    #region Right Content
    [SerializeField]
    protected ProfessionDetailWidgetManager ProfessionDetailWidgetManager;

    [SerializeField]
    protected CounteredIconWithDescription ProfessionDetailCaption;

    [SerializeField]
    protected Text ProfessionDetailGeneralDescription;

#pragma warning disable 109

    [SerializeField]
    protected new GameObject ActionPanelWrapper;

#pragma warning restore 109

    [SerializeField]
    protected Text DisableButtonDescription;

    [SerializeField]
    protected Transform ActionButtonsRoot;

    [SerializeField]
    protected GameObject ProfessionDetailPanelWrapper; 

    #endregion

    /// <summary>
    /// Starts as SURVIVAL, so the first SURVIVAL toggle event raises nothing unless it is forced
    /// through CurrentButton.
    /// </summary>
    private EUserMenuProfessionSelectionButton _currentButton = EUserMenuProfessionSelectionButton.SURVIVAL;
    #endregion

    #region Events

    public event Action<EUserMenuProfessionSelectionButton> OnSelectedGroupSelectorButton;

    /// <summary>
    /// Raised with the profession Id whenever a list item turns on, whenever UpdateView turns on
    /// the first item, and whenever the selected item is refreshed.
    /// </summary>
    public event Action<int> OnProfessionSelected;

    public event ProfessionAction OnProfessionActionButtonClick;

    #endregion

    /// <summary>
    /// Awake runs before Start and before any UpdateView, so the indicator covers
    /// RootForProfessions until data arrives. The list manager's object must carry a ToggleGroup.
    /// </summary>
    protected void Awake()
    {
        ShowLoadingIndicator(RootForProfessions);
        _toggleGroup = ProfessionListWidgetManager.GetComponent<ToggleGroup>();
    }

    protected void Start()
    {
        ResourceStrings.LocalizeText(SurvivalSelectorText, "messages.usermenu.professions.categories.survival");
        ResourceStrings.LocalizeText(LootSelectorText, "messages.usermenu.professions.categories.loot");
        ResourceStrings.LocalizeText(CraftSelectorText, "messages.usermenu.professions.categories.craft");
        ResourceStrings.LocalizeText(OtherProfessionsSelectorText, "messages.usermenu.professions.categories.other");

        SurvivalSelectorImage.sprite = AtlasUtils.GetClassAtlasSprite("prof_survival");
        LootSelectorImage.sprite = AtlasUtils.GetClassAtlasSprite("prof_loot");
        CraftSelectorImage.sprite = AtlasUtils.GetClassAtlasSprite("prof_craft");
        OtherProfessionsSelectorImage.sprite = AtlasUtils.GetClassAtlasSprite("prof_clan");

        // Each lambda passes its own toggle, so FireOnSelection can update that button's look
        // whether it turned on or off.
        SurvivalSelectorToggle.onValueChanged.AddListener(isOn => FireOnSelection(EUserMenuProfessionSelectionButton.SURVIVAL, SurvivalSelectorToggle, isOn));
        LootSelectorToggle.onValueChanged.AddListener(isOn => FireOnSelection(EUserMenuProfessionSelectionButton.LOOT, LootSelectorToggle, isOn));
        CraftSelectorToggle.onValueChanged.AddListener(isOn => FireOnSelection(EUserMenuProfessionSelectionButton.CRAFT, CraftSelectorToggle, isOn));
        OtherProfessionsSelectorToggle.onValueChanged.AddListener(isOn => FireOnSelection(EUserMenuProfessionSelectionButton.OTHER, OtherProfessionsSelectorToggle, isOn));
    }

    /// <summary>
    /// Mirrors the toggle state onto the RoundButtonWithSelection on the same object, which must be
    /// present.
    /// </summary>
    private void SetToggleSelection(Toggle toggle, bool isOn)
    {
        var roundButton = toggle.GetComponent<RoundButtonWithSelection>();
        if (isOn)
        {
            roundButton.SetSelection();
        }
        else
        {
            roundButton.ClearSelection();
        }
    }

    /// <summary>
    /// Only a toggle that turns on can raise the event, and only when its category differs from the
    /// current one or force is set. For example, tapping LOOT while LOOT is current only refreshes
    /// its look. The look is updated for both on and off.
    /// </summary>
    private void FireOnSelection(EUserMenuProfessionSelectionButton selectionButton, Toggle toggle, bool isOn, bool force = false)
    {
        if (isOn)
        {
            if (force || selectionButton != _currentButton)
            {
                _currentButton = selectionButton;
                FireSelectedButton(selectionButton);
            }
        }
        SetToggleSelection(toggle, isOn);
    }

    /// <summary>
    /// Rebuilds the list from scratch: it clears it, adds one widget per item and puts each toggle
    /// in the shared group. An empty list selects nothing but still shows the wrapper.
    /// </summary>
    public void UpdateView(IList<ProfessionDescriptionData> items)
    {
        HideLoadingIndicator();

        ProfessionListWidgetManager.Clear();
        for (var i = 0; i < items.Count; i++ )
        {
            var item = items[i];
            var newItemGameObject = ProfessionListWidgetManager.Add(item);
            var newItemWidget = newItemGameObject.GetComponent<InventoryProfessionsIconWithDescriptionAndProgress>();
            var toggle = newItemGameObject.GetComponent<Toggle>();
            toggle.group = _toggleGroup;

            // Listeners are removed before adding one, so a toggle that already had handlers does
            // not call them again.
            toggle.onValueChanged.RemoveAllListeners();
            // The closure captures this iteration's widget, so each toggle reports its own Id.
            toggle.onValueChanged.AddListener(isOn =>
            {                
                if (isOn)
                {
                    newItemWidget.Icon.SetSelection();
                    FireProfessionSelected(newItemWidget.Id);
                }
                else
                {
                    newItemWidget.Icon.ClearSelection();
                }
            });

            // The first item's look is set directly as well, because setting isOn raises
            // onValueChanged only when the value actually changes.
            if (i == 0)
            {
                newItemWidget.Icon.SetSelection();
                toggle.isOn = true;
            }
        }

        ProfessionListWrapper.SetActive(true);
    }

    /// <summary>
    /// Re-initializes one existing list widget in place, and ignores an Id that is not in the list.
    /// If that widget's toggle is on, the selection event is raised again so listeners receive the
    /// selected profession once more.
    /// </summary>
    public void UpdateSingleProfessionView(ProfessionDescriptionData item)
    {
        // Find widget by ID
        var itemWidget = ProfessionListWidgetManager.FindById(item.Id);
        if (itemWidget != null)
        {
            itemWidget.Initialize(item);
            if (itemWidget.GetComponent<Toggle>().isOn)
            {
                FireProfessionSelected(itemWidget.Id);
            }
        }
    }

    public EUserMenuProfessionSelectionButton CurrentButton
    {
        get { return _currentButton; }
        // The setter clears the look of all four category buttons, turns on the toggle for the new
        // value, and forces the event even when the value already equals the current category.
        set
        {
            SetToggleSelection(SurvivalSelectorToggle, false);
            SetToggleSelection(LootSelectorToggle, false);
            SetToggleSelection(CraftSelectorToggle, false);
            SetToggleSelection(OtherProfessionsSelectorToggle, false);

            var toggle = GetToggle(value);
            toggle.isOn = true;
            FireOnSelection(value, toggle, true, true);
        }
    }

    /// <summary>
    /// Maps a category to its toggle; a value outside the four cases returns null.
    /// </summary>
    private Toggle GetToggle(EUserMenuProfessionSelectionButton selectionButton)
    {
        Toggle toggle = null;
        switch (selectionButton)
        {
            case EUserMenuProfessionSelectionButton.SURVIVAL:
                toggle = SurvivalSelectorToggle;
                break;
            case EUserMenuProfessionSelectionButton.LOOT:
                toggle = LootSelectorToggle;
                break;
            case EUserMenuProfessionSelectionButton.CRAFT:
                toggle = CraftSelectorToggle;
                break;
            case EUserMenuProfessionSelectionButton.OTHER:
                toggle = OtherProfessionsSelectorToggle;
                break;
        }
        return toggle;
    }

    protected virtual void FireSelectedButton(EUserMenuProfessionSelectionButton button)
    {
        // The delegate is copied to a local, so a handler that unsubscribes between the null check
        // and the call cannot cause a null invocation.
        var handler = OnSelectedGroupSelectorButton;
        if (handler != null) handler(button);
    }

    protected virtual void FireProfessionSelected(int professionId)
    {
        var handler = OnProfessionSelected;
        if (handler != null) handler(professionId);
    }

    /// <summary>
    /// Clears and refills the detail pane for one ability: caption, general description, action
    /// buttons and the item list. The action panel is shown only when there are buttons, and the
    /// disable note only when its text is non-empty.
    /// </summary>
    public void ShowProfessionDetail(ProfessionDetailViewDTO detailView)
    {
        ProfessionDetailWidgetManager.Clear();

        var icon = AtlasUtils.GetProfessionIcon((int)detailView.Ability);
        ProfessionDetailCaption.Initialize(icon, 0, false, ResourceStrings.GetProfessionName(detailView.Ability));
        ProfessionDetailCaption.SetFrameColor(Color.white);
        // The key is built from the ability's numeric value. The three leading spaces indent the
        // start of the paragraph.
        ProfessionDetailGeneralDescription.text = "   " + ResourceStrings.GetString("professions.id" + (int)detailView.Ability + ".description");

        if (detailView.Buttons.Count > 0)
        {
            UpdateActionButton(detailView.Ability, detailView.Buttons);
            if (!string.IsNullOrEmpty(detailView.DisableButtonDescription))
            {
                DisableButtonDescription.text = detailView.DisableButtonDescription;
                DisableButtonDescription.gameObject.SetActive(true);
            }
            else
            {
                DisableButtonDescription.gameObject.SetActive(false);                
            }
            ActionPanelWrapper.SetActive(true);
        }
        else
        {
            ActionPanelWrapper.SetActive(false);
        }
        // The detail wrapper is activated before the items are added to it.
        Unity3DHelper.SetActive(ProfessionDetailPanelWrapper, true);
        ProfessionDetailWidgetManager.AddItems(detailView.Items, 4, 0f);
    }

    /// <summary>
    /// Destroys the old action buttons and builds one per entry, each with a prefab and label key
    /// chosen by button kind. LearnDisable and UpgradeDisable reuse the Learn and Upgrade look, but
    /// they are made non-interactable and get no click handler.
    /// </summary>
    private void UpdateActionButton(EAbility ability, IList<EProfessionDetailViewButton> buttons)
    {
        ActionButtonsRoot.RemoveChildren();
        GameObject buttonPrefab = null;
        string key = null;
        foreach(var button in buttons)
        {
            switch (button)
            {
                case EProfessionDetailViewButton.Learn:
                case EProfessionDetailViewButton.LearnDisable:
                    buttonPrefab = VisualPrefabsHolder.Instance.DefaultButtonPrefab;
                    key = "messages.usermenu.professions.actions.learn";
                    break;
                case EProfessionDetailViewButton.Upgrade:
                case EProfessionDetailViewButton.UpgradeDisable:
                    buttonPrefab = VisualPrefabsHolder.Instance.GreenButtonPrefab;
                    key = "messages.usermenu.professions.actions.upgrade";
                    break;
                case EProfessionDetailViewButton.Dissmiss:
                    buttonPrefab = VisualPrefabsHolder.Instance.RedDefaultButtonPrefab;
                    key = "messages.usermenu.professions.actions.dissmiss";
                    break;
            }
        
            var buttonInstance = UnityEngine.Object.Instantiate(buttonPrefab);
            ResourceStrings.LocalizeText(buttonInstance.GetComponentInChildren<Text>(), key);
            // Passing false to SetParent keeps the prefab's local position and scale relative to
            // the button root.
            buttonInstance.transform.SetParent(ActionButtonsRoot, false);
            // The click lambda captures this per-iteration copy, so each handler reports its own
            // button value.
            var localButtonForSafeClosure = button;
            var buttonComponent = buttonInstance.GetComponent<Button>();
            buttonComponent.interactable = !(button == EProfessionDetailViewButton.LearnDisable || button == EProfessionDetailViewButton.UpgradeDisable);
            if (buttonComponent.interactable)
            {
                buttonComponent.onClick.AddListener(() => FireProfessionActionButtonClick(ability, localButtonForSafeClosure));
            }
        }
    }

    protected virtual void FireProfessionActionButtonClick(EAbility ability, EProfessionDetailViewButton button)
    {
        var handler = OnProfessionActionButtonClick;
        if (handler != null) handler(ability, button);
    }
}
