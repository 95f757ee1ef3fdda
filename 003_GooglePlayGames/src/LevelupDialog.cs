/*
 * Shows the result of a level-up: localized captions, an optional advice line, one row per changed
 * character stat, the forced masteries and a choice among selectable masteries. Choosing an
 * optional mastery stores its id in SelectedMastery, and clicking its icon shows a skill hint. The
 * confirm button only raises ConfirmEvent, and the dialog reports no auto-close.
 */
using System;
using DG.Tweening;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.User;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

using Debug = UnityEngine.Debug;

public class LevelupDialog : BaseModalDialogWithCloseButton<UserLevelUpGetDialogResponseMessage>
{
    [SerializeField] protected GameObject StatsPanel;

    [SerializeField]
    protected GameObject StatPrefab;

    [SerializeField]
    public Button ConfirmButton;

    [SerializeField]
    protected Text DialogCaptionText;
    
    [SerializeField]
    protected Text LevelText;

    [SerializeField]
    protected Text OptionalSkillText;

    [SerializeField]
    protected Text ConfirmButtonText;

    [SerializeField]
    protected CounteredIconWithDescriptionWidgetManager MandatorySkillsWidgetManager;

    [SerializeField]
    protected TwoColumnSelectableWidgetManager OptionalSkillsWidgetManager;

    [SerializeField]
    protected Image HeaderImage;

    [SerializeField]
    protected GameObject AdviceText;

    /// <summary>
    /// Stays null until the player picks an optional mastery, so it remains null when none are
    /// offered. It holds a MasteryId, not a SkillId.
    /// </summary>
    public int? SelectedMastery = null;

    // ------------------------------

    public event Action ConfirmEvent;

    protected override void InitializeDialog(UserLevelUpGetDialogResponseMessage dialogParams)
    {
        HeaderImage.sprite = AtlasUtils.GetDialogHeader(EDialogHeaderType.LevelUpHeader);
        
        ConfirmButton.onClick.AddListener(OnClick);

        DialogCaptionText.text = ResourceStrings.GetString("gui.levelup.caption");
        LevelText.text = ResourceStrings.GetString("gui.levelup.leveltext", dialogParams.Level);
        OptionalSkillText.text = ResourceStrings.GetString("gui.levelup.optionalskill.caption");
        ConfirmButtonText.text = ResourceStrings.GetString("dialog.button.ok");

        // The advice key depends on the dialog type. For a valuable level 7 it is
        // "gui.levelup.advice.level.7"; every other type uses one fixed key for the disabled auto
        // level-up case.
        var adviceStringKey = "";
        if (dialogParams.DialogType == EUserLevelUpGetDialogResponseType.ValuableLevel)
        {
            adviceStringKey = "gui.levelup.advice.level." + dialogParams.Level;
        }
        else
        {
            adviceStringKey = "gui.levelup.advice.autolevelupdisabled";
        }

        // The advice is filled and shown only when the key exists, so a level without an entry
        // leaves AdviceText as the prefab set it.
        if (ResourceStrings.IsKeyPresent(adviceStringKey))
        {
            AdviceText.SetActive(true);
            AdviceText.GetComponentInChildren<Text>().text = ResourceStrings.GetString(adviceStringKey);
        }

        // Only non-null stat deltas produce a row, and rows are added in this fixed order.
        AddParam(ECharacterParamType.CONSTITUTION, dialogParams.DConstitution);
        AddParam(ECharacterParamType.DEXTERITY, dialogParams.DDexterity);
        AddParam(ECharacterParamType.INTELLIGENCE, dialogParams.DIntelligence);
        AddParam(ECharacterParamType.LUCK, dialogParams.DLuck);
        AddParam(ECharacterParamType.REACTION, dialogParams.DReaction);
        AddParam(ECharacterParamType.STRENGTH, dialogParams.DStrength);
        AddParam(ECharacterParamType.WISDOM, dialogParams.DWisdom);

        // Forced masteries are display-only entries keyed by SkillId. Each label puts the skill
        // name and the mastery level name on two lines.
        foreach (var userMasteryMessage in dialogParams.ForceMasteries)
        {
            MandatorySkillsWidgetManager.Add(new IconWithDescriptionData(userMasteryMessage.SkillId,
                AtlasUtils.GetSquareSkillIcon(userMasteryMessage.SkillId), userMasteryMessage.SkillLevel, true,
                ResourceStrings.GetSkillName(userMasteryMessage.SkillId) + "\n(" +
                ResourceStrings.GetMasteryLevelName(userMasteryMessage.SkillLevel) + ")"));
        }

        if (dialogParams.SelectableMasteries.Count > 0)
        {
            OptionalSkillsWidgetManager.gameObject.SetActive(true);
            foreach (var userMasteryMessage in dialogParams.SelectableMasteries)
            {
                // A local copy, so that each click closure captures its own mastery; older C#
                // compilers share one foreach variable across all iterations.
                UserMasteryMessage mastery = userMasteryMessage;
                // The entry id is MasteryId, so the selection event reports a mastery id, while
                // the icon and label come from SkillId.
                GameObject gameObj = OptionalSkillsWidgetManager.Add(new IconWithDescriptionData(mastery.MasteryId,
                    AtlasUtils.GetSquareSkillIcon(mastery.SkillId), mastery.SkillLevel, true,
                    ResourceStrings.GetSkillName(mastery.SkillId) + "\n(" +
                    ResourceStrings.GetMasteryLevelName(mastery.SkillLevel) + ")"));

                InteractiveIcon ic = gameObj.GetComponentInChildren<InteractiveIcon>();
                ic.SetInteractable(true);
                // Shows the skill hint at the button's screen position; the null camera converts
                // the position as for a screen-space overlay canvas.
                ic.ButtonClickEvent += i =>
                    {
                        Vector2 pos = RectTransformUtility.WorldToScreenPoint(null, ic.GetButton().transform.position);
                        HintManager.GetHintProvider(EHintType.SKILL).ShowHint(EHintType.SKILL, mastery.SkillId,
                            mastery.SkillLevel, pos);
                    };
            }

            OptionalSkillsWidgetManager.WidgetSelectedEvent += OnMasterySelected;
        }
        else
        {
            OptionalSkillsWidgetManager.gameObject.SetActive(false);
        }
    }

    protected override void DoBeforeShowDialogModification(CanvasGroup canvasGroup, Canvas canvas)
    {
        base.DoBeforeShowDialogModification(canvasGroup, canvas);

        // After the base setup, the dialog's canvas is added to BackgroundScreenshotMaker's list
        // of canvases to disable.
        BackgroundScreenshotMaker.AddCanvasOrCanvasGroupToDisable(canvas.gameObject);
    }

    private void OnMasterySelected(int id)
    {
        SelectedMastery = id;
    }

    private void AddParam(ECharacterParamType type, int? value)
    {
        if (value != null)
        {
            GameObject statRow = (GameObject) Instantiate(StatPrefab);
            CharacterParamRow row = statRow.GetComponent<CharacterParamRow>();

            // The sort index is the panel's child count taken before the row is parented, so rows
            // are numbered in the order they are added. For example, if the panel starts empty and
            // only constitution and luck change, their rows get 0 and 1.
            row.Initialize(ECharacterParamRowType.ColoredParamWithSign, type, value.GetValueOrDefault(), StatsPanel.transform.childCount);

            statRow.transform.SetParent(StatsPanel.transform, false);
        }
    }

    private void OnClick()
    {
        if (ConfirmEvent != null)
        {
            ConfirmEvent();
        }
    }

    protected override bool IsAutoCloseDialog()
    {
        return false;
    }

    /// <summary>
    /// These overrides are empty, so this dialog adds and removes no close delegate.
    /// </summary>
    protected override void AddCloseDelegateToList()
    {
    }

    protected override void RemoveCloseDelegateFromList()
    {
    }
}
