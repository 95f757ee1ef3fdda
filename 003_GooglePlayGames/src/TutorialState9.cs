/*
 * Extends the NPC quest tutorial to lead the player from location 2 through 13 to location 16.
 * There the inherited response logic handles the NPC quest dialog, and a message 431 completes the
 * state. Show replaces the base display entirely and branches on location: 2 hints at a building
 * and allows travel only to 16, 13 points at the exit, and 16 points at the NPC and registers the
 * listeners once. Moving to 2 or 13 drops the network listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialState9 : TutorialState7
{
    public TutorialState9()
    {
        
    }

    public override void Show()
    {
        if (HideByDialogOpenning)
        {
            BaseLocationView.ExecuteCoroutine(AddInventoryButtonListener());
        }

        SetCanvasBySortOrder();

        // Locations other than 2, 13 and 16 show nothing.
        switch (UserData.CurrentLocationId)
        {
            case 2:
                HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_9")));
                HelperArrow.Show(EHelperArrowType.MagicTower_3D);
                StaticLocationLoadController controller = DependencyContainer.ResolveController<StaticLocationLoadController>();
                controller.ChangeLocationEvent -= ChangeLocationEventHandler;
                controller.ChangeLocationEvent += ChangeLocationEventHandler;

                if (IsAddNpcClickListener)
                {
                    IsAddNpcClickListener = false;

                    NetworkConnection.Instance.RemoveAfterMessageListener(245, OnQuestDialogResponse);
                    NetworkConnection.Instance.RemoveAfterMessageListener(431, OnQuestRewardResponse);
                }
                break;
            case 13:
                HelperArrow.Show(EHelperArrowType.LocationExitButton);
                if (IsAddNpcClickListener)
                {
                    IsAddNpcClickListener = false;

                    NetworkConnection.Instance.RemoveAfterMessageListener(245, OnQuestDialogResponse);
                    NetworkConnection.Instance.RemoveAfterMessageListener(431, OnQuestRewardResponse);
                }
                break;
            case 16:
                HelperArrow.Show(EHelperArrowType.Npc);

                if (!IsAddNpcClickListener)
                {
                    BottomPanelButton bottomBattleButton = TutorialManager.GetBottomPanelButton(EObjectType.Npc);
                    if (bottomBattleButton != null)
                    {
                        bottomBattleButton.button.onClick.AddListener(NpcClickHandler);
                    }

                    NetworkConnection.Instance.AddAfterMessageListener(245, OnQuestDialogResponse);
                    NetworkConnection.Instance.AddAfterMessageListener(431,
                        OnQuestRewardResponse);
                    IsAddNpcClickListener = true;

                    TutorialManager.EnableReturnButton(false);
                }
                break;
        }
    }

    public override void Destroy()
    {
        base.Destroy();
        // The base Destroy removes the message 245 listener and the NPC click handler, but not
        // this class's 431 listener or its change-location handler.
        NetworkConnection.Instance.RemoveAfterMessageListener(431, OnQuestRewardResponse);
        StaticLocationLoadController locationController = DependencyContainer.ResolveController<StaticLocationLoadController>();
        if (locationController != null)
        {
            locationController.ChangeLocationEvent -= ChangeLocationEventHandler;
        }
    }

    private void OnQuestRewardResponse(object msg)
    {
        FireOncompleteEvent();
    }

    private void ChangeLocationEventHandler(ChangeLocationValidationData changeLocationValidationData)
    {
        // Allows moves only to location 16. The base handler is a separate private method with its
        // own subscription, so both can be attached.
        changeLocationValidationData.IsValid = changeLocationValidationData.LocationId == 16;
    }
}
