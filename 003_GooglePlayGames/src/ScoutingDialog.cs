/*
 * Fills a modal dialog describing an enemy group. It adds a widget for an optional opponent and
 * for each monster entry, totals monster ratings into a difficulty figure, and collects loot
 * without duplicates into item widgets whose hint dialogs get an extra profession panel. Attack
 * mode wires the button to AttackEvent and shows danger, experience and cash; view mode wires it
 * to Close and hides those. CurrentInstance tracks the dialog between Awake and OnDestroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Newmap;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ScoutingDialog : BaseModalDialogWithCloseButton<ScoutingDialogParams>
{
    [SerializeField] protected ScoutingWidgetManager ScoutingWidgetManager;

    [SerializeField] protected ScrollRect MonsterListScrollRect;

    [SerializeField] protected Text AttackButtonText;
    [SerializeField] protected Image CaptionImage;

    [SerializeField] protected DialogPrice exp;
    [SerializeField] protected DialogPrice cash;

    [SerializeField] protected DialogDescriptionItemWidgetManager items;

    [SerializeField] protected Text RewardsCaptionText;
    [SerializeField] protected Text ComplexityText;
    [SerializeField] protected Image ComplexityBackgroundImage;
    [SerializeField] protected GameObject dangerPanel;


    [SerializeField] protected GameObject ProfessionPrefab; 

    [SerializeField] protected GameObject ExpPanel;
    [SerializeField] protected GameObject ExpGap;

    [SerializeField] protected Button AttackButton;
    [SerializeField] protected Text LootCaptionText;
    [SerializeField] protected Text HeaderCaptionText;

    [SerializeField] protected Transform RewardPanelTransform;
    [SerializeField] protected Transform RewardGapTransform;

    [SerializeField] protected Transform LootRewardPanelTransform;


    /// <summary>
    /// Holds the most recently awakened dialog; the OnDestroy of any instance sets it back to null.
    /// </summary>
    private static ScoutingDialog _currentInstance;

    public event Action AttackEvent;

    /// <summary>
    /// Danger background colors chosen in RefreshCombatComplexity: red for indicators 1-2, yellow
    /// for 3-4, green for 5-6.
    /// </summary>
    private static readonly Color32 red = new Color32(84, 0, 0, 255);
    private static readonly Color32 yellow = new Color32(189, 114, 0, 255);
    private static readonly Color32 green = new Color32(0, 77, 7, 255);

    protected override void Awake()
    {
        base.Awake();
        _currentInstance = this;
    }

    public override void OnDestroy()
    {
        _currentInstance = null;
        base.OnDestroy();
    }

    protected override void InitializeDialog(ScoutingDialogParams dialogParams)
    {
        // fullCompl sums rating times count over all entries; monstersCount sums the counts.
        double fullCompl = 0;
        int monstersCount = 0;

        List<LootData> loots = new List<LootData>();

        if (dialogParams.opponent != null)
        {
            // The widget manager takes both the opponent and the RaceInfo entries; ScoutingWidget
            // tells them apart by type.
            ScoutingWidgetManager.Add(dialogParams.opponent);
        }

        foreach(RaceInfo monsterInfo in dialogParams.monsters)
        {
            ScoutingWidgetManager.Add(monsterInfo);

            // The race's Rating is its contribution to the difficulty.
            var raceData = RaceDatabase.Instance.GetData(monsterInfo.Race);

            int currentMonsterComplexity = raceData.Rating;
            fullCompl += currentMonsterComplexity * monsterInfo.Count;
            monstersCount += monsterInfo.Count;

            var lootsData = LootDatabase.Instance.GetData(monsterInfo.Race);
            {
                if (lootsData != null)
                {
                    foreach (var loot in lootsData)
                    {
                        // Loot is unique by the pair of ThingId and Ability, so the same thing
                        // with a different Ability is listed again; the first occurrence is kept.
                        if (!loots.Any(l => l.ThingId == loot.ThingId && l.Ability == loot.Ability))
                        {
                            loots.Add(loot);

                            // The local copy gives the hint handler below its own variable for
                            // this loot entry.
                            var lootCopy = loot;
                            var message = new DialogDescriptionItemMessage(lootCopy.ThingId, (int) EThingType.Loot, 0, lootCopy.Image)
                                          {
                                              Frame = (int)lootCopy.Rarity
                                          };
                            var item = items.Add(message);

                            // Runs later, when a hint dialog is opened for this item; only a
                            // ThingHintDialog gets the profession panel.
                            item.GetComponent<DialogDescriptionItemWidget>().OnHintDialogCreated += dialog =>
                                {
                                    var thingHintDialog = dialog as ThingHintDialog;
                                    if (thingHintDialog != null)
                                    {
                                        Transform parent = thingHintDialog.DescriptionWrapper.transform;
                                        GameObject professionGo = (GameObject)Instantiate(ProfessionPrefab);

                                        Transform professionTransform = professionGo.transform;
                                        // Placed beside the description wrapper, as the last
                                        // sibling, so it shows after the existing content.
                                        professionTransform.SetParent(parent.parent, false);
                                        professionTransform.SetAsLastSibling();

                                        var professionPanel = professionGo.GetComponent<ProfessionPanel>();

                                        // With an Ability, the panel shows the required profession
                                        // and level; without one, that line is hidden, while the
                                        // probability below is always set.
                                        if (lootCopy.Ability.HasValue)
                                        {
                                            professionPanel.ProfessionText.text = ResourceStrings.GetString("gui.scoutingdialog.requirements") + " "
                                                + ResourceStrings.GetProfessionName(lootCopy.Ability.Value)
                                                + " " + ResourceStrings.GetProfessionLevel(lootCopy.AbilityLevel);
                                        }
                                        else
                                        {
                                            professionPanel.ProfessionText.gameObject.SetActive(false);
                                        }

                                        professionPanel.ProbabilityText.text = ResourceStrings.GetString("gui.scoutingdialog.probability") + " " + ResourceStrings.GetLootProbability(lootCopy.Probability);
                                    }
                                };


                        }
                    }
                }
            }

        }

        // Drives both the loot panel and the gap between the reward and loot panels.
        bool lootNotEmpty = loots.Count > 0;

        bool shouldShowRewards = false;

        if (dialogParams.ShowType == ScoutingDialogParams.ShowDialogType.Attack)
        {
            // In attack mode the button raises AttackEvent through OnAttackButtonClick.
            this.AttackButton.onClick.AddListener(OnAttackButtonClick);
            RewardsCaptionText.text = ResourceStrings.GetString("gui.scoutingdialog.rewardscaption");
            ResourceStrings.LocalizeText(HeaderCaptionText, "gui.scoutingdialog.headercaption.attack");
            AttackButtonText.text = ResourceStrings.GetString("gui.scoutingdialog.attackbutton.attack");

            // Average rating times the square root of the count; for example, ratings 100, 100 and
            // 400 give 600/3*sqrt(3), about 346.4.
            var complexity = fullCompl/monstersCount*Math.Sqrt(monstersCount);

            RefreshCombatComplexity(dialogParams, complexity);

            dangerPanel.gameObject.SetActive(true);
            exp.InitializeAsExperience(dialogParams.exp);
            cash.Initialize(ECurrencyType.Talls, dialogParams.cash, true);
            shouldShowRewards = true;
        }
        else
        {
            // In view mode the same button closes the dialog.
            this.AttackButton.onClick.AddListener(Close);
            AttackButtonText.text = ResourceStrings.GetString("commons.buttons.close");
            ResourceStrings.LocalizeText(HeaderCaptionText, "gui.scoutingdialog.headercaption.view");

            dangerPanel.gameObject.SetActive(false);
            exp.gameObject.SetActive(false);
            cash.gameObject.SetActive(false);
        }

        // The reward panel shows only in attack mode, and the gap only when both the reward and
        // loot panels are visible.
        RewardPanelTransform.gameObject.SetActive(shouldShowRewards);
        RewardGapTransform.gameObject.SetActive(shouldShowRewards && lootNotEmpty);

        LootRewardPanelTransform.gameObject.SetActive(lootNotEmpty);
        LootCaptionText.text = ResourceStrings.GetString("gui.scoutingdialog.lootcaption");

        CaptionImage.sprite = AtlasUtils.GetDialogHeader(EDialogHeaderType.Scouting);
    }

    private void RefreshCombatComplexity(ScoutingDialogParams initializeParams, double complexity)
    {
        // Ratio of the params rating to the group difficulty; for example, 300 against 346.4 gives
        // about 0.866.
        complexity = initializeParams.rating/complexity;
        int complexityIndicator;
        // Thresholds 0.5, 0.7, 0.85, 1.15 and 1.3 map the ratio to indicators 1 to 6; 0.866 falls
        // into 4.
        if (complexity < 0.5)
        {
            complexityIndicator = 1;
        }
        else
        {
            if (complexity < 0.7)
            {
                complexityIndicator = 2;
            }
            else
            {
                if (complexity < 0.85)
                {
                    complexityIndicator = 3;
                }
                else
                {
                    if (complexity < 1.15)
                    {
                        complexityIndicator = 4;
                    }
                    else
                    {
                        if (complexity < 1.3)
                        {
                            complexityIndicator = 5;
                        }
                        else
                        {
                            complexityIndicator = 6;
                        }
                    }
                }
            }
        }

        if (complexityIndicator <= 2)
        {
            ComplexityBackgroundImage.color = red;
        }
        else if (complexityIndicator > 4)
        {
            ComplexityBackgroundImage.color = green;
        }
        else
        {
            ComplexityBackgroundImage.color = yellow;
        }

        // The indicator selects the localized key, for example gui.scoutingdialog.danger.4.
        string complexityString = ResourceStrings.GetString("gui.scoutingdialog.danger") + " " + ResourceStrings.GetString("gui.scoutingdialog.danger." + complexityIndicator);

        ComplexityText.text = complexityString;
    }

    protected override bool IsAutoCloseDialog()
    {
        return true;
    }

    private void OnAttackButtonClick()
    {
        if (AttackEvent != null)
        {
            AttackEvent();
        }
    }

    public Button GetAttackButton()
    {
        return AttackButton;
    }

    public static ScoutingDialog CurrentInstance
    {
        get { return _currentInstance; }
    }
}
