using System;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Combat.Summon;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog for choosing a player to summon. InitializeDialog sets the header and the disabled horn
/// sprite, and records the UserId of any clicked row. FillContent is called with the mercenary
/// list: it removes the loading indicator, then either shows the users and enables the button, or
/// shows a not-found text. The button raises SummonButtonClicked, and handlers read
/// SelectedPlayerId.
/// </summary>
public class SummonPlayerDialog : BaseModalDialogWithCloseButton<object>
{
	[SerializeField]
	protected Transform LoadingIndicator;

	[SerializeField]
	protected Text Caption;

	[SerializeField]
	protected UserRowWidgetManager WidgetManager;

	[SerializeField]
	protected Image ButtonImage;

	[SerializeField]
	protected Button Button;

	[SerializeField]
	protected Image HeaderImage;

	[SerializeField]
	protected Text NoAviablePlayersText;

	[SerializeField]
	protected Transform ScrollerAreaTransform;

	/// <summary>
	/// Null until a row is clicked; each click replaces it.
	/// </summary>
	private int? selectedPlayer;

	public event Action SummonButtonClicked;

	protected override void InitializeDialog(object dialogParams)
	{
		ResourceStrings.LocalizeText(Caption, "combat.gui.summon.dialog.caption");
		HeaderImage.sprite = AtlasUtils.GetDialogHeader(EDialogHeaderType.SummonHeader);
		ButtonImage.sprite = AtlasUtils.GetDisableSummonHornIconSprite();
		WidgetManager.OnItemClick += delegate(IItemRenderer<UserRowInfoMessage> itemRenderer)
		{
			selectedPlayer = itemRenderer.Data.UserId;
		};
	}

	protected override bool IsAutoCloseDialog()
	{
		return false;
	}

	public void FillContent(MercenaryListResponceMessage message)
	{
		// The indicator is destroyed, not hidden, once the response arrives.
		UnityEngine.Object.Destroy(LoadingIndicator.gameObject);
		if (message.Users.Count > 0)
		{
			ListWrapper<UserRowInfoMessage> listWrapper = new ListWrapper<UserRowInfoMessage>(message.Users);
			WidgetManager.DataProvider = listWrapper;
			// Swaps the disabled horn sprite for the active button sprite.
			ButtonImage.sprite = AtlasUtils.GetQuickButtonSprite(EQuickButtonType.QUICK_SLOT, 0, 20000);
			Button.onClick.AddListener(OnSummonButtonClicked);
			// The button becomes clickable only when at least one user was returned.
			Button.interactable = true;
		}
		else
		{
			// With no users the list area is hidden and the not-found text is shown instead.
			ResourceStrings.LocalizeText(NoAviablePlayersText, "combat.gui.summon.dialog.not_found_players_for_summon");
			ScrollerAreaTransform.gameObject.SetActive(false);
			NoAviablePlayersText.gameObject.SetActive(true);
		}
	}

	public int? SelectedPlayerId
	{
		get
		{
			return selectedPlayer;
		}
	}

	protected virtual void OnSummonButtonClicked()
	{
		Action summonButtonClicked = this.SummonButtonClicked;
		if (summonButtonClicked != null)
		{
			summonButtonClicked();
		}
	}
}
