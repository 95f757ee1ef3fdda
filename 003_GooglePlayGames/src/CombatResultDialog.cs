/*
 * Fills a battle result dialog from the server response. It finds the local user's entry, decides
 * win or loss by comparing that entry's team with the winning team, then sets the header image,
 * text, colour, experience and cash. The gains panel appears only when Items is non-empty. The
 * worn-items panel, the repair button and a red close button appear only when WearWarningInventory
 * is non-empty. HideWearedThings hides that section and turns the close button green. Auto-close
 * is off, so closing depends on CloseButtonClicked subscribers.
 */
using System.Collections;
using System.Collections.Generic;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Responses.Combat;
using UnityEngine;
using UnityEngine.UI;

public class CombatResultDialog : BaseModalDialogWithCloseButton<CombatResultResponseMessage>
{
	/// <summary>
	/// Set in InitializeDialog and read later by PlaySound to choose the clip.
	/// </summary>
	private bool _win;

	[SerializeField]
	protected Image HeaderImage;

	[SerializeField]
	protected Text HeaderText;

	[SerializeField]
	protected Color WinCaptionColor;

	[SerializeField]
	protected Color LooseCaptionColor;

	[SerializeField]
	protected AudioClip WinSound;

	[SerializeField]
	protected AudioClip LoseSound;

	[SerializeField]
	protected Text CaptionText;

	[SerializeField]
	protected Text GainCaptionText;

	[SerializeField]
	protected Transform GainPanel;

	[SerializeField]
	protected DialogDescriptionItemWidgetManager WidgetManager;

	[SerializeField]
	protected Text WearedThingCaptionText;

	[SerializeField]
	protected Transform WearedThingsPanel;

	[SerializeField]
	protected CombatResultWearedThingWidgetManager WearedThingWidgetManager;

	[SerializeField]
	protected DialogPrice Experience;

	[SerializeField]
	protected DialogPrice Cash;

	[SerializeField]
	protected Button DownCloseDialogButton;

	[SerializeField]
	protected Text DownCloseDialogText;

	[SerializeField]
	protected GameObject CloseWithRepairButtonWrapper;

	[SerializeField]
	protected Button CloseWithRepairButton;

	[SerializeField]
	protected Sprite RedButtonSprite;

	[SerializeField]
	protected Sprite GreenButtonSprite;

	[SerializeField]
	protected Text CloseWithRepairButtonText;

	public event System.Action CloseWithRepairClicked;

	public override void Start()
	{
		base.Start();
		// The sound waits until the end of the frame, so InitializeDialog must have set _win by
		// then.
		StartCoroutine(PlaySound());
	}

	protected override void InitializeDialog(CombatResultResponseMessage dialogParams)
	{
		ResourceStrings.LocalizeText(CaptionText, "combat.result.caption");
		CombatParticipantResultMessage combatParticipantResultMessage = FindMyResult(dialogParams.Participants);
		// For example, Team 2 with WinnerTeam 2 counts as a win; any other team counts as a loss.
		_win = combatParticipantResultMessage.Team == dialogParams.WinnerTeam;
		HeaderImage.sprite = AtlasUtils.GetDialogHeader(_win ? EDialogHeaderType.WinHeader : EDialogHeaderType.LooseHeader);
		ResourceStrings.LocalizeText(HeaderText, (!_win) ? "combat.result.header.lose" : "combat.result.header.win");
		HeaderText.color = ((!_win) ? LooseCaptionColor : WinCaptionColor);
		Experience.InitializeAsExperience(combatParticipantResultMessage.Exp);
		Cash.Initialize(ECurrencyType.Talls, (float)combatParticipantResultMessage.Cash, true);
		// When there are no items, the gains caption and panel are left as they are in the prefab.
		if (dialogParams.Items.Count > 0)
		{
			WidgetManager.AddItems(dialogParams.Items);
			ResourceStrings.LocalizeText(GainCaptionText, "combat.result.give_section");
			GainCaptionText.gameObject.SetActive(true);
			GainPanel.gameObject.SetActive(true);
		}
		if (dialogParams.WearWarningInventory.Count > 0)
		{
			// All worn-item widgets share one hint context that opens hints without actions.
			HintResolverContext hintResolverContext = new HintResolverContext(EThingContextWindow.WINDOW_WITHOUT_ACTION);
			foreach (DialogDescriptionItemMessage item in dialogParams.WearWarningInventory)
			{
				WearedThingWidgetManager.Add(item).GetComponent<CombatResultWearedThingWidget>().HintResolverContext = hintResolverContext;
			}
			ResourceStrings.LocalizeText(WearedThingCaptionText, "combat.result.weared_things");
			WearedThingCaptionText.gameObject.SetActive(true);
			WearedThingsPanel.gameObject.SetActive(true);
			CloseWithRepairButtonWrapper.SetActive(true);
			// The red sprite on the lower close button marks worn items; HideWearedThings puts
			// back the green one.
			DownCloseDialogButton.GetComponent<Image>().sprite = RedButtonSprite;
			ResourceStrings.LocalizeText(CloseWithRepairButtonText, "combat.result.close_with_repair_button");
			CloseWithRepairButton.onClick.AddListener(FireCloseWithRepairClicked);
		}
		// The lower button takes the same path as the close button and the shared close list, so
		// it also only raises CloseButtonClicked.
		DownCloseDialogButton.onClick.AddListener(OnCloseButtonClicked);
		ResourceStrings.LocalizeText(DownCloseDialogText, "commons.buttons.close");
	}

	public void HideWearedThings()
	{
		WearedThingCaptionText.gameObject.SetActive(false);
		WearedThingsPanel.gameObject.SetActive(false);
		CloseWithRepairButtonWrapper.SetActive(false);
		DownCloseDialogButton.GetComponent<Image>().sprite = GreenButtonSprite;
	}

	private IEnumerator PlaySound()
	{
		yield return new WaitForEndOfFrame();
		GetComponent<BaseSound>().PlaySound(_win ? WinSound : LoseSound);
	}

	/// <summary>
	/// Runs a linear search for the first participant whose Id matches the logged-in user's id, and
	/// returns null if there is none.
	/// </summary>
	public static CombatParticipantResultMessage FindMyResult(List<CombatParticipantResultMessage> participants)
	{
		int userId = DependencyContainer.GetContainer().Resolve<IUserData>().UserInfo.UserId;
		{
			foreach (CombatParticipantResultMessage participant in participants)
			{
				if (participant.Id == userId)
				{
					return participant;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Close clicks never destroy this dialog by themselves.
	/// </summary>
	protected override bool IsAutoCloseDialog()
	{
		return false;
	}

	protected virtual void FireCloseWithRepairClicked()
	{
		System.Action closeWithRepairClicked = this.CloseWithRepairClicked;
		if (closeWithRepairClicked != null)
		{
			closeWithRepairClicked();
		}
	}
}
