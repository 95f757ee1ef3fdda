/*
 * Steers the player to location 13 and through the NPC quest dialog for quest 1001. The state
 * completes only when a forward click of the completing type is followed by a dialog response
 * without an NPC phrase. Show branches on the current location: at 13 it hints at the NPC and
 * registers the NPC click and message 245 listeners once, and at 2 it hints at a building and lets
 * location changes through only to 13. Dialog responses are processed a frame later, and closing
 * the dialog re-runs Show. Subclasses reuse the flow by overriding the quest id, text, helper
 * switch and forward type.
 */
using System.Collections;
using Transport.Messages.Responses.Quest.Dialog;
using UnityEngine;
using UnityEngine.UI;

public class TutorialState7 : TutorialStateBase
{
    protected IUserData UserData;
    /// <summary>
    /// Set by the forward-button click when it picks the completing forward type, read by the next
    /// dialog response, and cleared at the end of every response.
    /// </summary>
    private bool _tryTakeQuest;
    /// <summary>
    /// True while the NPC click handler and message 245 listener added by Show are in place. It
    /// keeps them from being registered twice and is protected so subclasses can read and reset it.
    /// </summary>
    protected bool IsAddNpcClickListener;

    public TutorialState7()
    {
    }

    protected virtual int GetQuestId()
    {
        return 1001;
    }

    protected virtual string GetText()
    {
        // Returns a resource key, not resolved text; which key depends on whether the player is at
        // location 13.
        return UserData.CurrentLocationId == 13 ? "tutorial.tutorial_state_12" : "tutorial.tutorial_state_6_1";
    }

    protected virtual bool NeedToShowHelpers()
    {
        return true;
    }

    public override void Init()
    {
        base.Init();
        // Show and GetText read UserData, so Init must run before either of them.
        UserData = DependencyContainer.GetContainer().Resolve<IUserData>();
    }

    public override void Destroy()
    {
        var bottomBattleButton = TutorialManager.GetBottomPanelButton(EObjectType.Npc);
        if (bottomBattleButton != null)
        {
            bottomBattleButton.button.onClick.RemoveListener(NpcClickHandler);
        }

        NetworkConnection.Instance.RemoveAfterMessageListener(245, OnQuestDialogResponse);

        var qd = TutorialManager.GetQuestDialog();
        if (qd != null)
        {
            qd.CloseButtonClicked -= ButtonCloseClickHandler;
        }

        StaticLocationLoadController locationController = DependencyContainer.ResolveController<StaticLocationLoadController>();
        if (locationController != null)
        {
            locationController.ChangeLocationEvent -= ChangeLocationEventHandler;
        }

        TutorialManager.EnableReturnButton(true);

        base.Destroy();
    }

    public override void Show()
    {
        base.Show();
        
        if (UserData.CurrentLocationId == 13)
        {
            if (NeedToShowHelpers())
            {
                HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString(GetText())));
                HelperArrow.Show(EHelperArrowType.Npc);
            }

            // Если на предидущем этапе был принят квест от меню, то клик на NPC будет уже обработан
            // поэтому не нужно вешать еще один обработчик
            if (!IsAddNpcClickListener)
            {
                BottomPanelButton bottomBattleButton = TutorialManager.GetBottomPanelButton(EObjectType.Npc);
                if (bottomBattleButton != null)
                {
                    bottomBattleButton.button.onClick.AddListener(NpcClickHandler);
                }

                NetworkConnection.Instance.AddAfterMessageListener(245, OnQuestDialogResponse);

                IsAddNpcClickListener = true;
            }

            TutorialManager.EnableReturnButton(false);
        }
        else
        {
            if (UserData.CurrentLocationId == 2)
            {
                string text = GetText();
                if (text != null)
                {
                    HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString(text)));
                    HelperArrow.Show(EHelperArrowType.BlackSmith_3D);
                }

                StaticLocationLoadController controller = DependencyContainer.ResolveController<StaticLocationLoadController>();
                // Unsubscribing first keeps a single subscription when Show runs repeatedly.
                controller.ChangeLocationEvent -= ChangeLocationEventHandler;
                controller.ChangeLocationEvent += ChangeLocationEventHandler;
            }

            if (IsAddNpcClickListener)
            {
                IsAddNpcClickListener = false;
                // Only the network listener is dropped here; the NPC button listener stays
                // attached until Destroy.
                NetworkConnection.Instance.RemoveAfterMessageListener(245, OnQuestDialogResponse);
            }
        }
    }

    private void ChangeLocationEventHandler(ChangeLocationValidationData changeLocationValidationData)
    {
        // Any location change to somewhere other than 13 is marked invalid.
        changeLocationValidationData.IsValid = changeLocationValidationData.LocationId == 13;
    }

    protected void NpcClickHandler()
    {
        Hide();
    }

    protected void OnQuestDialogResponse(object msg)
    {
        var message = (QuestDialogResponseMessage)msg;
        BaseLocationView.ExecuteCoroutine(ProcessDialogResponse(message));
    }

    private void ButtonCloseClickHandler()
    {
        // After the dialog closes, the hints are shown again at low priority.
        SortPriority = ETutorialSortOrderPriority.Low;
        Show();
    }

    private System.Collections.IEnumerator ProcessDialogResponse(QuestDialogResponseMessage message)
    {
        yield return null;
        QuestDialog questDialog = TutorialManager.GetQuestDialog();

        if (questDialog != null)
        {
            SortPriority = ETutorialSortOrderPriority.High;
            questDialog.CloseButtonClicked -= ButtonCloseClickHandler;
            questDialog.CloseButtonClicked += ButtonCloseClickHandler;
        }

        if (message.NpcPhrase != null)
        {
            if (NeedToShowHelpers())
            {
                HelperArrow.Show(EHelperArrowType.LoveArrowsForwardButton);
            }

            SortPriority = ETutorialSortOrderPriority.High;
            Button forwardButton = TutorialManager.GetQuestForwardButton(GetQuestId());
            if (forwardButton != null)
            {
                forwardButton.onClick.AddListener(() =>
                {
                    Hide();

                    // Trace: a response with a phrase attaches this listener, and the coroutine's
                    // last step clears the flag. Clicking forward on a response for quest 1001
                    // whose first forward has type 2 sets the flag. The next response without a
                    // phrase then completes the state, and any response in between clears the flag
                    // again.
                    if (message.QuestId == GetQuestId() && message.Forwards[0].ForwardType == GetCompleteStateForwardType)
                    {
                        _tryTakeQuest = true;
                    }
                });
            }
        }
        else if (!IsComplete)
        {
            HelperArrow.Hide();

            // A phrase-less response completes the state only right after a completing forward
            // click; otherwise the hints are shown again.
            if (_tryTakeQuest)
            {
                FireOncompleteEvent();
            }
            else
            {
                Show();
            }
        }

        _tryTakeQuest = false;
    }

    protected override ETutorialSortOrderPriority? SortPriority
    {
        get
        {
            return ETutorialSortOrderPriority.High;
        }
    }

    protected virtual int GetCompleteStateForwardType
    {
        get
        {
            // Compared with the first forward of a dialog response to recognise the quest-taking
            // choice.
            return 2;
        }
    }

    public override bool IsPersistent
    {
        get
        {
            return true;
        }
    }
}
