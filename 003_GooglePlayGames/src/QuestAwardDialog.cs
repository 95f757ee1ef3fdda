/*
 * Shows a quest reward from a QuestRewardResponseMessage. It fills in localized captions and the
 * quest name, shows the experience and currency amounts, and adds one widget per reward item. The
 * quest name group is hidden when the name is null. The cash group is destroyed when there is
 * neither experience nor any currency field. The confirm button simply closes the dialog.
 */
using Transport.Messages.Common;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Quest.Reward;
using UnityEngine;
using UnityEngine.UI;

public class QuestAwardDialog : BaseModalDialogWithCloseButton<QuestRewardResponseMessage>
{
	[SerializeField]
	protected Image HeaderImage;
	[SerializeField]
	protected Text CaptionText;
	[SerializeField]
	protected Text CongratulationText;
	[SerializeField]
	protected Text QuestNameText;
	[SerializeField]
	protected DialogPrice Experience;
	[SerializeField]
	protected PricePanel Cash;
	[SerializeField]
	protected Text AwardCaption;
	[SerializeField]
	protected Transform ThingsPanel;
	[SerializeField]
	public Button ConfirmButton;
	[SerializeField]
	protected Text ConfirmButtonText;
	[SerializeField]
	protected DialogDescriptionItemWidgetManager WidgetManager;
    [SerializeField]
    protected GameObject QuestRewardGroup;
    [SerializeField]
    protected GameObject CashGroup;

	protected override void InitializeDialog (QuestRewardResponseMessage dialogParams)
	{
		ResourceStrings.LocalizeText(CaptionText, "quests.reward_dialog.caption");
		ResourceStrings.LocalizeText(CongratulationText, "quests.reward_dialog.congratulation");
		AwardCaption.text = ResourceStrings.GetString("quests.reward_dialog.award") + ":";
		ConfirmButtonText.text = ResourceStrings.GetString("dialog.button.get");
		// A listener is added on every InitializeDialog call, so repeated initialisation on one
		// instance stacks close handlers.
		ConfirmButton.onClick.AddListener(OnClickConfirmButtonHandler);
		HeaderImage.sprite = AtlasUtils.GetDialogHeader (EDialogHeaderType.QuestAwardHeader);

        if (dialogParams.Name != null)
        {
            QuestNameText.text = dialogParams.Name;
        }
        else
        {
            QuestRewardGroup.SetActive(false);
        }

        UserCashMessage userCash = dialogParams.Cash;

        // A currency counts when it has any value, including zero. For example, Gold = 0 with
        // everything else empty still keeps the cash group, while Experience 0 with all currencies
        // null removes it. Cash must be non-null, since its fields are read directly.
        bool hasCashReward = dialogParams.Experience != 0 ||
            userCash.Talls.HasValue ||
            userCash.Gold.HasValue ||
            userCash.ArtCrystals.HasValue ||
            userCash.Warrior.HasValue ||
            userCash.Trophy.HasValue ||
            userCash.Relicts.HasValue;

        if (hasCashReward)
        {
            Experience.InitializeAsExperience(dialogParams.Experience);
            Cash.UpdatePrice(
                userCash.Talls, 
                userCash.Gold, 
                userCash.ArtCrystals, 
                userCash.Warrior, 
                userCash.Trophy, 
                userCash.Relicts);
        }
        else
        {
            // Destroyed rather than hidden, so this instance cannot show the cash group again.
            Destroy(CashGroup);
        }

        // Items must not be null. ThingsPanel is only switched on here, never off.
        if (dialogParams.Items.Count > 0)
        {
            ThingsPanel.gameObject.SetActive(true);
            foreach (var item in dialogParams.Items)
            {
                WidgetManager.Add(item);
            }
        }
	}

	private void OnClickConfirmButtonHandler ()
	{
		Close();
	}


    protected override bool IsAutoCloseDialog()
    {
        return true;
    }
}
