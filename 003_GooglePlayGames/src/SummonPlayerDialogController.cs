/*
 * Drives the summon dialog. OpenDialog shows the dialog only if none is open, listens for the
 * mercenary list and requests it, and each reply fills the open dialog. On summon, it looks up the
 * selected player in the last list, writes that player's login and level into quick slot button
 * -1's description and stores the player id as the button's use parameter. It then opens the
 * ConfirmActionDialogController resolved on injection and closes the summon dialog. Without a
 * selection or a list, it shows a notification and the dialog stays open.
 */
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Combat.Summon;
using UnityDI;

public class SummonPlayerDialogController: IController, IDependent
{
	private SummonPlayerDialog _dialog;
	private MercenaryListResponceMessage _message;

	[Dependency]
	public IUserData UserData {private get; set;}

	private ConfirmActionDialogController _confirmActionDialogController;

	public void OnInjected()
	{
		_confirmActionDialogController = DependencyContainer.ResolveController<ConfirmActionDialogController>();
	}

	public void OnDestroy()
	{
		NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.MERCENARY_LIST_RESPONCE, OnMercenaryListResponse);
	}

    public void OpenDialog()
    {
        // Repeated calls while the dialog is open do nothing, so handlers and listeners are
        // attached once per dialog.
        if (_dialog == null)
        {
	        _dialog = DialogFactory.ShowSummonPlayerDialog();
            _dialog.CloseButtonClicked += OnCloseButtonClicked;
            _dialog.SummonButtonClicked += OnSummonButtonClicked;
            // The listener is added before the request so the reply is caught; CloseDialog and
            // OnDestroy both remove it.
            NetworkConnection.Instance.AddMessageListener((int)ResponseConsts.MERCENARY_LIST_RESPONCE, OnMercenaryListResponse);
            NetworkConnection.Instance.SendRequest(new MercenaryListRequest());
		}
    }

	private void OnSummonButtonClicked()
	{
		if (_dialog != null)
		{
			if (_dialog.SelectedPlayerId != null && _message != null)
			{
				UserRowInfoMessage selectedUser = null;
				foreach (var userRowInfoMessage in _message.Users)
				{
					// The selected id is compared with each row's UserId; the first match wins.
					if (userRowInfoMessage.UserId == _dialog.SelectedPlayerId)
					{
						selectedUser = userRowInfoMessage;
						break;
					}
				}

				// If the selected player is not in the list, the dialog still closes without
				// opening a confirmation.
				if (selectedUser != null)
				{
                    QuickSlotsButtonStateHolder quickSlotsButtonStateHolder = UserData.CombatData.ButtonManager.QuickSlots;
					QuickButton button = quickSlotsButtonStateHolder.GetButton(-1);
					button.Description = ResourceStrings.GetString("combat.gui.combatbutton.summon.summon_enabled.description",
                                                                   selectedUser.Login, selectedUser.Level);
					button.AdditionalParamsForUse = _dialog.SelectedPlayerId;
                    _confirmActionDialogController.OpenDialog(quickSlotsButtonStateHolder, -1);
				}

				CloseDialog();
			}
			else
			{
				AirMessageScript.ShowInformationNotification("combat.gui.summon.dialog.errors.selectplayer");
			}
		}
	}

	private void CloseDialog()
	{
        NetworkConnection.Instance.RemoveMessageListener((int)ResponseConsts.MERCENARY_LIST_RESPONCE, OnMercenaryListResponse);
        _dialog.Close();
        _dialog = null;
        _message = null;
    }

	private void OnMercenaryListResponse(object msg)
	{
		// Replies that arrive after the dialog closed are dropped.
		if (_dialog != null)
		{
			_message = (MercenaryListResponceMessage) msg;
			_dialog.FillContent(_message);
		}
	}

	private void OnCloseButtonClicked()
	{
		CloseDialog();
	}
}
