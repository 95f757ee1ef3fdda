/*
 * Runs the level-up flow. A pending level-up flag or a level-up event requests a dialog from the
 * server. The dialog response opens a LevelupDialog, and confirming sends the chosen mastery back.
 * Only dialog type 2 goes through the server; closing it leaves a floating button that asks for
 * the dialog again. After a successful result, another dialog is requested while the user's level
 * is still above the dialog's level, so several pending levels are handled one by one. When none
 * remain, the dialog closes and the flag is cleared. Errors re-enable confirm and show a
 * notification.
 */
using UnityDI;
using Transport.Messages;
using Transport.Messages.Common;
using Transport.Messages.Requests.User;
using Transport.Messages.Responses.User;
using UnityEngine;
using UnityEngine.UI;

public class LevelupController : IDependent, IController
{
    [Dependency]
    public IUserData UserData { get; set; }


    private GameObject _levelupButton;

    private LevelupDialog _levelupDialog;

    /// <summary>
    /// Level of the dialog now shown. It is compared with the user's level after a successful
    /// result.
    /// </summary>
    private int _levelupLevel;

    /// <summary>
    /// True when the dialog offers masteries; confirming then requires a choice.
    /// </summary>
    private bool _needSelectMastery;

    public void OnInjected()
    {
        UserData.LevelupEvent += OnLevelup;
        NetworkConnection.Instance.AddMessageListener((short) ResponseConsts.USER_LEVEL_UP_DEFAULT_LEVELUP_RESPONSE, OnLevelupResult);
        NetworkConnection.Instance.AddMessageListener((short) ResponseConsts.USER_LEVEL_UP_GET_DIALOG_RESPONSE, OnLevelupDialogResponse);

        // Handles a level-up that was already pending before this controller was injected.
        if (UserData.Levelup)
        {
            SendDialogRequest();
        }
    }

    public void OnDestroy()
    {
        UserData.LevelupEvent -= OnLevelup;
        NetworkConnection.Instance.RemoveMessageListener((short) ResponseConsts.USER_LEVEL_UP_DEFAULT_LEVELUP_RESPONSE, OnLevelupResult);
        NetworkConnection.Instance.RemoveMessageListener((short) ResponseConsts.USER_LEVEL_UP_GET_DIALOG_RESPONSE, OnLevelupDialogResponse);
    }

    private void OnLevelupDialogResponse(object msg)
    {
        UserLevelUpGetDialogResponseMessage levelupDialogResponseMessage = (UserLevelUpGetDialogResponseMessage)msg;

        // A newer dialog response replaces the dialog that is open.
        if (_levelupDialog != null)
        {
            CloseDialog();
        }

        _needSelectMastery = levelupDialogResponseMessage.SelectableMasteries.Count > 0;
        _levelupLevel = levelupDialogResponseMessage.Level;
        _levelupDialog = DialogFactory.ShowLevelupDialog(levelupDialogResponseMessage);
        // Type 2 confirms through OnDialogConfirmed and the server. Other types just close on
        // either button, without any request.
        if (levelupDialogResponseMessage.DialogType == 2)
        {
            _levelupDialog.CloseButtonClicked += OnDialogCloseButtonClicked;
            _levelupDialog.ConfirmEvent += OnDialogConfirmed;
        }
        else
        {
            _levelupDialog.CloseButtonClicked += CloseDialog;
            _levelupDialog.ConfirmEvent += CloseDialog;
        }

        // The floating button is removed while a dialog is shown.
        ShowLevelupButton(false);
    }

    private void OnDialogConfirmed()
    {
        if (_needSelectMastery && _levelupDialog.SelectedMastery == null)
        {
            AirMessageScript.ShowErrorNotification("gui.levelup.optionalskill.notselected");
            return;
        }
        // Disabled so the request is not sent twice. OnLevelupResult enables it again on an error.
        _levelupDialog.ConfirmButton.interactable = false;
        NetworkConnection.Instance.SendRequest(new UserLevelUpDefaultLevelUpRequest(_levelupDialog.SelectedMastery));
    }

    public void OnDialogCloseButtonClicked()
    {
        ShowLevelupButton(true);
        CloseDialog();
    }

    private void CloseDialog()
    {
        Object.Destroy(_levelupDialog.gameObject);
    }

    private void OnLevelupResult(object msg)
    {
        BooleanStringMessage responseMsg = (BooleanStringMessage)msg;
        if (responseMsg.Message != null)
        {
            _levelupDialog.ConfirmButton.interactable = true;
            AirMessageScript.ShowErrorNotification(responseMsg.Message);
        }
        else
        {
            // Example: at user level 7, a result for a level-5 dialog requests the next dialog; at
            // user level 5, the dialog closes and Levelup is cleared.
            if (UserData.UserInfo.Level > _levelupLevel) // if past levelup dialog and character need to recive levelup
            {
                SendDialogRequest();
            }
            else
            {
                CloseDialog();
                UserData.Levelup = false;
            }
        }
    }

    public LevelupDialog LevelupDialog
    {
        get { return _levelupDialog; }
    }

    private void SendDialogRequest()
    {
        NetworkConnection.Instance.SendRequest(new UserLevelUpGetDialogRequest());
    }

    private void OnLevelupButtonClick()
    {
        SendDialogRequest();
    }

    private void OnLevelup(bool levelup)
    {
        if (levelup)
        {
            SendDialogRequest();
        }
    }

    // показать кнопку или убрать
    private void ShowLevelupButton(bool levelup)
    {
        if (levelup)
        {
            // At most one button is created; later calls keep the existing one.
            if (_levelupButton == null)
            {
                // instantiate levelup button
                _levelupButton = Object.Instantiate(VisualPrefabsHolder.Instance.LevelupButton);
                // Placed under the container's Canvas, keeping its local layout because
                // worldPositionStays is false.
                _levelupButton.transform.SetParent(DependencyContainer.GetContainer().Resolve<Canvas>().transform, false);
                _levelupButton.GetComponentInChildren<Button>().onClick.AddListener(OnLevelupButtonClick);
            }
        }
        else
        {
            if (_levelupButton != null)
            {
                Object.Destroy(_levelupButton);
            }
        }
    }
}
