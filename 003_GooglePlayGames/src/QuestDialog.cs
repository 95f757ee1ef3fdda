/*
 * Displays an NPC quest conversation: a caption, a goal text placed in a small or large wrapper by
 * its length, an optional avatar, answer options ("forwards"), monster counters and a travel
 * button. Forwards go into one of two widget managers, chosen by an estimated pixel height. The
 * choice is remembered in _activeForwardManagerType so that GetActiveQuestForwardWidgetManager
 * returns the same manager later. SetForwards, AddQuestCounters and ActivateTravelButton are
 * called from outside after initialisation, and Reset returns the dialog to an empty state between
 * pages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestDialog : BaseModalDialogWithCloseButton<QuestDialogData> {
	/// <summary>
	/// Goals of this many characters or more use the large wrapper.
	/// </summary>
	private const int MAX_GOAL_LENGTH = 450;
	/// <summary>
	/// Estimated total forward height; anything below it uses the Few manager.
	/// </summary>
	private const int MAX_FORWARDS_ELEMENT_HEIGHT = 200;
	/// <summary>
	/// These constants only feed the height estimate in GetAppropriateForwardsWidgetManager; they
	/// do not size any widget.
	/// </summary>
	private const int FORWARD_LINE_HEIGHT = 26;
	private const int FORWARD_LINE_PADDING = 20;
	private const int FORWARD_SYMBOLS_IN_LINE = 40;
	private const int GAP_BETWEEN_FORWARDS = 5;

	[SerializeField]
	protected Image NpcAvatarImage;
	[SerializeField]
	protected Text CaptionText;
	[SerializeField]
    protected GameObject SmallGoalTextWrapper;
	[SerializeField]
	protected Text SmallGoalText;
	[SerializeField]
    protected GameObject LargeGoalTextWrapper;
	[SerializeField]
	protected Text LargeGoalText;
	[SerializeField]
	protected GameObject ResponsesPanel;
    [SerializeField]
    protected GameObject FewForwardsWidgetManagerWrapper;
    [SerializeField]
    protected QuestForwardWidgetManager FewForwardsWidgetManager;
    [SerializeField]
    protected GameObject ManyForwardsWidgetManagerWrapper;
    [SerializeField]
    protected QuestForwardWidgetManager ManyForwardsWidgetManager;
	[SerializeField]
    protected GameObject TravelButtonWrapper;
	[SerializeField]
	protected Button TravelButton;
	[SerializeField]
	protected Text TravelButtonText;
    [SerializeField]
    protected QuestCounterWidgetManager QuestCounterWidgetManager;

    /// <summary>
    /// Records which manager SetForwards last filled; it is NONE before the first call and after
    /// Reset.
    /// </summary>
    private ActiveForwardManagerType _activeForwardManagerType = ActiveForwardManagerType.NONE;

    private enum ActiveForwardManagerType
    {
        NONE,
        FEW,
        MANY
    }

	protected override void InitializeDialog (QuestDialogData dialogParams) {
		CaptionText.text = dialogParams.Caption;

        SetGoalText(dialogParams.Goal);

		// The avatar image is only ever switched on in this class, never off.
		if (dialogParams.Avatar != null) {
			Sprite avatar = AtlasUtils.GetBigNPCFaces(dialogParams.Avatar);
			if (avatar != null) {
				NpcAvatarImage.sprite = avatar;
				NpcAvatarImage.gameObject.SetActive(true);
			}
		}
	}

    private void SetGoalText(string goal)
    {
        // A length of 449 uses the small wrapper and 450 uses the large one. A null goal would
        // throw here.
        if(goal.Length < MAX_GOAL_LENGTH)
        {
            LargeGoalTextWrapper.SetActive(false);
            SmallGoalTextWrapper.SetActive(true);
            SmallGoalText.text = goal;
        }
        else
        {
            SmallGoalTextWrapper.SetActive(false);
            LargeGoalTextWrapper.SetActive(true);
            LargeGoalText.text = goal;
        }
    }

    public void SetForwards(List<Transport.Messages.Responses.Quest.Dialog.QuestForward> forwards, Action<Transport.Messages.Responses.Quest.Dialog.QuestForward> clickCallback)
	{
        // Clear also drops each manager's ForwardClickEvent subscribers, so callbacks from an
        // earlier call do not stack with this one.
        FewForwardsWidgetManager.Clear();
        ManyForwardsWidgetManager.Clear();

        if (forwards.Count > 0)
		{
            ResponsesPanel.SetActive(true);

            var forwardWidgetManager = GetAppropriateForwardsWidgetManager(forwards);
            // Only the chosen manager gets the callback; the other one stays cleared and hidden.
            forwardWidgetManager.ForwardClickEvent += clickCallback;

            foreach (var forward in forwards)
            {
                forwardWidgetManager.Add(forward);
            }
        }
        else
        {
            ResponsesPanel.SetActive(false);
        }
	}

    private QuestForwardWidgetManager GetAppropriateForwardsWidgetManager(List<Transport.Messages.Responses.Quest.Dialog.QuestForward> forwards)
    {
        int sumOfForwardsHeight = 0;

        foreach (var forward in forwards)
        {
            // Per forward: ceil(length*26/40 + 5) + 20. A 40-character text gives ceil(26 + 5) +
            // 20 = 51.
            sumOfForwardsHeight += Mathf.CeilToInt(forward.ForwardText.Length * FORWARD_LINE_HEIGHT / (float)FORWARD_SYMBOLS_IN_LINE + GAP_BETWEEN_FORWARDS) + FORWARD_LINE_PADDING;
        }

        // Each forward added one gap, but the last needs none. Four 40-character forwards give 204
        // - 5 = 199, which is below 200, so Few is used; five give 250, so Many is used.
        sumOfForwardsHeight -= GAP_BETWEEN_FORWARDS;

        if (sumOfForwardsHeight < MAX_FORWARDS_ELEMENT_HEIGHT)
        {
            ManyForwardsWidgetManagerWrapper.SetActive(false);
            FewForwardsWidgetManagerWrapper.SetActive(true);
            _activeForwardManagerType = ActiveForwardManagerType.FEW;
            return FewForwardsWidgetManager;
        }
        else
        {
            ManyForwardsWidgetManagerWrapper.SetActive(true);
            FewForwardsWidgetManagerWrapper.SetActive(false);
            _activeForwardManagerType = ActiveForwardManagerType.MANY;
            return ManyForwardsWidgetManager;
        }
    }

    /// <summary>
    /// Counters are cleared only here, since AddQuestCounters appends without clearing.
    /// </summary>
    public void Reset()
    {
        QuestCounterWidgetManager.Clear();
        FewForwardsWidgetManager.Clear();
        ManyForwardsWidgetManager.Clear();
        ResponsesPanel.SetActive(false);
        FewForwardsWidgetManagerWrapper.SetActive(false);
        ManyForwardsWidgetManagerWrapper.SetActive(false);
        _activeForwardManagerType = ActiveForwardManagerType.NONE;
        HideTravelButton();
    }

	/// <summary>
	/// Old listeners are removed so that only this callback fires. The button disables itself after
	/// the first click, so the callback runs once until the next call.
	/// </summary>
	public void ActivateTravelButton(Action clickCallback) {
		TravelButton.onClick.RemoveAllListeners();
		TravelButton.interactable = true;
		TravelButton.onClick.AddListener(() =>
		{
			clickCallback();
			TravelButton.interactable = false;
		});
		ResourceStrings.LocalizeText(TravelButtonText, "gui.quest.travel");
		TravelButtonWrapper.SetActive(true);
	}

    protected override bool IsAutoCloseDialog() {
		return true;
    }

    public void AddQuestCounters(List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage> counters)
    {
        foreach(var counter in counters)
        {
            QuestCounterWidgetManager.Add(counter);
        }
    }

    /// <summary>
    /// Returns null while no forwards have been shown since construction or the last Reset.
    /// </summary>
    public QuestForwardWidgetManager GetActiveQuestForwardWidgetManager()
    {
        switch(_activeForwardManagerType)
        {
            case ActiveForwardManagerType.FEW:
                return FewForwardsWidgetManager;
            case ActiveForwardManagerType.MANY:
                return ManyForwardsWidgetManager;
            default:
                return null;
        }
    }

    /// <summary>
    /// Also removes the listener, so a hidden button cannot fire an earlier callback.
    /// </summary>
    public void HideTravelButton()
    {
        TravelButtonWrapper.SetActive(false);
        TravelButton.onClick.RemoveAllListeners();
    }
}

/// <summary>
/// Immutable holder for the caption, goal text and avatar key passed into InitializeDialog.
/// </summary>
public class QuestDialogData
{
	private readonly string _caption;

	private readonly string _goal;

	private readonly string _avatar;

	public QuestDialogData (string avatar, string caption, string goal)
	{
		_avatar = avatar;
		_caption = caption;
		_goal = goal;
	}

	public string Caption
	{
		get { return _caption; }
	}

	public string Goal
	{
		get { return _goal; }
	}

	public string Avatar
	{
		get { return _avatar; }
	}
}
