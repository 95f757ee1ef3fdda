/*
 * Points the player at the face of quest 1001's NPC and completes when the quest dialog opened
 * from that face is closed. Init registers listeners for messages 364 and 365 and locks the return
 * and bottom-panel buttons, which Destroy unlocks. The hint is shown a frame after each message
 * 364, and clicking the face hides it. A message 365 for the same quest hooks the dialog's close
 * button to completion and hides its travel button.
 */
using UnityEngine.UI;

public class TutorialState8 : TutorialStateBase
{
    public TutorialState8()
    {
    }

    protected virtual int GetQuestId()
    {
        return 1001;
    }

    protected virtual string GetText()
    {
        // Returns already resolved text, so Show passes it straight to the helper.
        return ResourceStrings.GetString("tutorial.tutorial_state_8");
    }

    protected virtual EHelperArrowType GetArrowType()
    {
        return EHelperArrowType.ZairaFace;
    }

    public override void Show()
    {
        base.Show();

        HelperFactory.ShowSmallHelper(new HelperData(GetText()));
        HelperArrow.Show(GetArrowType());

        NpcFaceWidget faceWidget = TutorialManager.GetFace(GetQuestId());
        if (faceWidget != null)
        {
            faceWidget.GetComponent<Button>().onClick.AddListener(Hide);
        }
    }

    public override void Init()
    {
        base.Init();
        NetworkConnection.Instance.AddAfterMessageListener(364, NpcFacesListResponseHandler);
        NetworkConnection.Instance.AddAfterMessageListener(365, OnDetailInfoResponse);

        TutorialManager.EnableReturnButton(false);
        TutorialManager.EnableBottomPanelButtons(false);
    }

    private void OnDetailInfoResponse(object msg)
    {
        var message = (Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage)msg;
        // Detail responses for any other quest are ignored.
        if (message.QuestId == GetQuestId())
        {
            QuestDialog questDialog = TutorialManager.GetQuestDialog();
            if (questDialog != null)
            {
                questDialog.CloseButtonClicked += FireOncompleteEvent;
                questDialog.HideTravelButton();
            }
        }
    }

    private System.Collections.IEnumerator ShowState()
    {
        // Ожидание загрузки элементов интерфейса локации (нпс, лицо нпс)
        yield return null;

        Show();
    }

    private void NpcFacesListResponseHandler(object msg)
    {
        BaseLocationView.ExecuteCoroutine(ShowState());
    }

    public override void Destroy()
    {
        NpcFaceWidget faceWidget = TutorialManager.GetFace(GetQuestId());
        if (faceWidget != null)
        {
            // Removes the Hide listener that Show added, provided the face widget still exists.
            faceWidget.GetComponent<Button>().onClick.RemoveListener(Hide);
        }

        NetworkConnection.Instance.RemoveAfterMessageListener(364, NpcFacesListResponseHandler);
        NetworkConnection.Instance.RemoveAfterMessageListener(365, OnDetailInfoResponse);

        TutorialManager.EnableReturnButton(true);
        TutorialManager.EnableBottomPanelButtons(true);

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
