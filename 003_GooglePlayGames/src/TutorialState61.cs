/*
 * Guides the player to an NPC and completes when a message 431 arrives. Show displays a hint,
 * points the arrow at the NPC button, disables the return button, and registers the NPC click
 * handler and both network listeners. Destroy removes the same set and re-enables the return
 * button. A message 245 response hides the hint and, one frame later, hooks the quest dialog's
 * close button and points at its forward button; closing the dialog points the arrow back at the
 * NPC.
 */
using UnityEngine;

public class TutorialState61 : TutorialStateBase

{
    /// <summary>
    /// Cached on the first dialog response so the close handler is subscribed only once. Destroy
    /// clears it after unsubscribing.
    /// </summary>
    private QuestDialog questDialog;

    public TutorialState61()
    {
        
    }

    public override short GetNextStateIndex()
    {
        return 14;
    }

    public override void Destroy()
    {
        base.Destroy();
        HelperArrow.Hide();
        TutorialManager.EnableReturnButton(true);
        NetworkConnection.Instance.RemoveAfterMessageListener(245, OnQuestDialogResponse);
        NetworkConnection.Instance.RemoveAfterMessageListener(431, OnQuestRewardResponse);
        if (questDialog != null)
        {
            questDialog.CloseButtonClicked -= ButtonCloseClickHandler;
            questDialog = null;
        }

        BottomPanelButton bottomBattleButton = TutorialManager.GetBottomPanelButton(EObjectType.Npc);
        if (bottomBattleButton != null)
        {
            bottomBattleButton.button.onClick.RemoveListener(NpcClickHandler);
        }
    }

    public override void Show()
    {
        base.Show();

        HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_6_1_1")));
        HelperArrow.Show(EHelperArrowType.Npc);

        TutorialManager.EnableReturnButton(false);

        BottomPanelButton bottomBattleButton = TutorialManager.GetBottomPanelButton(EObjectType.Npc);
        if (bottomBattleButton != null)
        {
           bottomBattleButton.button.onClick.AddListener(NpcClickHandler);
        }

        NetworkConnection.Instance.AddAfterMessageListener(245, OnQuestDialogResponse);
        NetworkConnection.Instance.AddAfterMessageListener(431, OnQuestRewardResponse);
    }

    /// <summary>
    /// The message content is not read; its arrival alone completes the state.
    /// </summary>
    private void OnQuestRewardResponse(object msg)
    {
        FireOncompleteEvent();
    }

    private void OnQuestDialogResponse(object msg)
    {
        HelperFactory.Hide();
        var message = (Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage) msg;
        BaseLocationView.ExecuteCoroutine(ProcessDialogResponse(message));
    }

    private System.Collections.IEnumerator ProcessDialogResponse(Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage message)
    {
        // Waits one frame so the dialog opened by this response exists before it is looked up.
        yield return null;

        if (questDialog == null)
        {
            questDialog = TutorialManager.GetQuestDialog();
            if (questDialog != null)
            {
                SortPriority = ETutorialSortOrderPriority.High;
                questDialog.CloseButtonClicked += ButtonCloseClickHandler;
            }
        }
        HelperArrow.Show(EHelperArrowType.LoveArrowsForwardButton);
    }

    private void ButtonCloseClickHandler()
    {
        HelperArrow.Show(EHelperArrowType.Npc);
    }

    private void NpcClickHandler()
    {
        HelperArrow.Hide();
    }

    public override bool IsPersistent
    {
        get
        {
            return true;
        }
    }
}
