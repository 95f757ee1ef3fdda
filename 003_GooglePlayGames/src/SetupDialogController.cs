/*
 * Drives the in-game settings dialog and the actions started from it. ShowSetupDialog picks a
 * status from IUserData. For a logged-in player it first asks the server which social networks are
 * attached, and opens the dialog only when that answer arrives with the network mask. Dialog
 * buttons lead to attaching a social network through SocialAuthorizationHelper or an email form,
 * uploading a signed feedback form with packed logs, changing character or logging out through
 * SessionController, and exiting the application. Attach results come back as server messages; on
 * success they close the email form and mark that network's button as attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityDI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Events;

public class SetupDialogController : IController, IDependent, ISocialAuthorizationHelperCallbackReceiver
{
	[Dependency]
	public IUserData UserData { private get; set; }

	[Dependency]
	public SessionController SessionController { private get; set; }

	/// <summary>
	/// Created in OnInjected with this object as its callback receiver; its results arrive in
	/// EndAuthorizationWithSuccess and EndAuthorizationWithError.
	/// </summary>
	private SocialAuthorizationHelper _socialAuthorizationHelper;
	/// <summary>
	/// The single open setup dialog. The private ShowSetupDialog closes and replaces it, and it
	/// also hosts the coroutines this controller starts.
	/// </summary>
	private SetupDialog _setupDialog;
	/// <summary>
	/// The open email registration form, kept so the OK callback can read its fields and a success
	/// response can close it.
	/// </summary>
	private RegistrationAccountDialog _registrationAccountDialog;

	#region Init

	public void OnInjected()
	{
		_socialAuthorizationHelper = new SocialAuthorizationHelper(this);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.GET_ATTACHED_SOCIAL_NETWORKS_RESPONSE, OnGetAttachedSocialNetworksResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.ATTACH_SOCIAL_NETWORK_RESPONSE, OnAttachSocialNetworksResponse);
	}

	public void OnDestroy()
	{
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.GET_ATTACHED_SOCIAL_NETWORKS_RESPONSE, OnGetAttachedSocialNetworksResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.ATTACH_SOCIAL_NETWORK_RESPONSE, OnAttachSocialNetworksResponse);
	}

	#endregion

	#region Handlers

	/// <summary>
	/// LoggedIn takes priority over AccountCharactersReceived; with neither, the dialog opens in
	/// WithoutAuthorization mode. Only the logged-in path waits for
	/// OnGetAttachedSocialNetworksResponse; the others open at once with mask 0.
	/// </summary>
	public void ShowSetupDialog()
	{
		var status = 
			UserData.LoggedIn ?
			SetupDialogParams.ESetupDialogStatus.Logged :
			UserData.AccountCharactersReceived ?
			SetupDialogParams.ESetupDialogStatus.CharacterList :
			SetupDialogParams.ESetupDialogStatus.WithoutAuthorization;
		if (status == SetupDialogParams.ESetupDialogStatus.Logged)
		{
			NetworkConnection.Instance.SendRequest(new GetAttachedSocialNetworksRequest());
		}
		else
		{
			ShowSetupDialog(status, 0);
		}
	}

    /// <summary>
    /// One form field; the int constructor stores the number as its decimal string so it can go
    /// into both the form and the signature.
    /// </summary>
    private sealed class Param
    {
        public Param(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public Param(string name, int value)
        {
            Name = name;
            Value = value.ToString();
        }


        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Salt appended to the signature input after all fields; it is never sent as a field itself.
    /// </summary>
    static readonly byte[] BYTES = Encoding.UTF8.GetBytes("FEEDBACK_SIGN_SALT_PLACEHOLDER");

    /// <summary>
    /// Coroutine run on the setup dialog. It blocks the screen, waits for the log packer, posts the
    /// fields plus an optional log file and a signature, then reports the server's answer. The
    /// finally block runs when the coroutine ends or is stopped; it closes the block screen and
    /// deletes the packed log.
    /// </summary>
    private IEnumerator UploadFeedbackRequest(FeedbackFormDialog dialog) 
	{
		string logFileName = null;
        BlockScreen.CreateBlockScreen(true);
        try
        {
            WaitForLogPacker packer = new WaitForLogPacker();
            yield return packer;

            // The order of this list is the order of the signed text, so adding or reordering
            // fields changes the signature. When not logged in, userid 0 and an empty login are
            // sent.
            var items = new List<Param>
            {
                new Param("platform", Unity3DHelper.GetCurrentPlatform()),
                new Param("version", Unity3DHelper.GetClientVersion()),
                new Param("userid", UserData.LoggedIn ? UserData.UserInfo.UserId : 0),
                new Param("login", UserData.LoggedIn ? UserData.UserInfo.Login : string.Empty),
                new Param("message", dialog.Message),
            };

            var form = new WWWForm();

            var signBuilder = new StringBuilder();
            foreach (var param in items)
            {
                form.AddField(param.Name, param.Value);
                // The signed text joins name=value pairs with no separator, e.g.
                // "platform=Xversion=Y..." followed by the salt, and its MD5 becomes the sign
                // field.
                signBuilder.Append(param.Name).Append('=').Append(param.Value);
            }
            // The log is attached only when packing succeeded, and it is not part of the
            // signature. logFileName is set here so the finally block can delete the file.
            if(packer.Success())
            {
                logFileName = packer.FileName;

                var logfileBytes = File.ReadAllBytes(logFileName);
                form.AddBinaryData("logfile", logfileBytes, logFileName);
            }

            signBuilder.Append(Encoding.UTF8.GetString(BYTES));
            form.AddField("sign", SecurityUtils.CalculateMd5(signBuilder.ToString()));

            const string url = "https://feedback.example/feedback/create";

            using (UnityWebRequest www = UnityWebRequest.Post(url, form))
            {
                yield return www.Send();

                // On a transport error the feedback dialog stays open so the player can retry. It
                // is closed once any server answer arrives, success or not.
                if (www.isError)
                {
                    Debug.LogError(www.error);
                    DialogFactory.ShowErrorMessageBox(www.error);
                }
                else
                {
                    var json = www.downloadHandler.text;

                    var response = SupportResponse.CreateFromJson(json);

                    // Any status other than "success" shows response.value as the error text.
                    if (response.status == "success")
                    {
                        DialogFactory.ShowMessageBox("initialize_game.support_dialog.caption",
                            null,
                            null,
                            "initialize_game.support_dialog.success_sended",
                            response.value);
                    }
                    else
                    {
                        DialogFactory.ShowErrorMessageBox(response.value);
                    }

                    dialog.Close();
                }
            }
        }
        finally
        {
            BlockScreen.Close();

            // Deletion errors are swallowed so they cannot escape the finally block and replace
            // the upload's own outcome.
            try
            {
                if(logFileName != null)
                {
                    File.Delete(logFileName);
                }
            }
            catch
            {
            }
        }
	}

	/// <summary>
	/// Routes the attach button for each network; GOOGLE_PLAY and IOS_GAME_CENTER share the
	/// platform login. Social logins finish in EndAuthorizationWithSuccess, while the email path
	/// sends its own request.
	/// </summary>
	private void OnAttachSocialNetwork(ESocialNetwork network)
	{
		switch (network)
		{
			case ESocialNetwork.VKONTAKTE:
			{
				_socialAuthorizationHelper.OnLoginVKontakteAccountButtonClick();
				break;
			}

			case ESocialNetwork.FACEBOOK:
			{
				_socialAuthorizationHelper.OnLoginFacebookAccountButtonClick();
				break;
			}

			case ESocialNetwork.MYWORLD:
			{
				_socialAuthorizationHelper.OnLoginMyWorldAccountButtonClick();
				break;
			}

			case ESocialNetwork.GOOGLE:
			{
				_socialAuthorizationHelper.OnLoginGooglePlusAccountButtonClick();
				break;
			}

			case ESocialNetwork.GOOGLE_PLAY:
			case ESocialNetwork.IOS_GAME_CENTER:
			{
				_socialAuthorizationHelper.OnLoginDefaultPlatformButtonClick();
				break;
			}

			case ESocialNetwork.EMAIL_ACCOUNT:
			{
				// Only one registration form exists at a time; a repeated click closes the old
				// one.
				if (_registrationAccountDialog != null)
				{
					_registrationAccountDialog.Close();
				}

				_registrationAccountDialog = DialogFactory.ShowRegistrationAccountWithoutConfirmPasswordDialog(delegate(EMessageBoxResult result)
				{
					if (result == EMessageBoxResult.MB_OK)
					{
						// The form stays open after OK. OnAttachSocialNetworksResponse closes it
						// on success, and on failure the player can correct the input.
						NetworkConnection.Instance.SendRequest(new AttachSocialNetworkRequest(ESocialNetwork.EMAIL_ACCOUNT, _registrationAccountDialog.Email, _registrationAccountDialog.Password));
					}
					else
					{
						// Cancel forgets the form so a later response does not try to close it.
						_registrationAccountDialog = null;
					}
				});

				break;
			}

			default:
			{
				Debug.LogError("Attach " + network + " not supported");
				break;
			}
		}
	}

	/// <summary>
	/// Server's answer to the request sent by ShowSetupDialog; Value is the bitmask of attached
	/// networks used to mark buttons.
	/// </summary>
	private void OnGetAttachedSocialNetworksResponse(object msg)
	{
		var response = (Transport.Messages.Common.Single.SingleIntMessage)msg;
		ShowSetupDialog(SetupDialogParams.ESetupDialogStatus.Logged, response.Value);
	}

	/// <summary>
	/// On success, closes the email form if one is open and marks the network given in Value; with
	/// no Value, no button is marked. Failures show the server message and leave the form open.
	/// </summary>
	private void OnAttachSocialNetworksResponse(object msg)
	{
		var response = (Transport.Messages.Common.BooleanStringIntegerMessage)msg;
		if (response.Success)
		{
			if (_registrationAccountDialog != null)
			{
				_registrationAccountDialog.Close();
			}

			if (_setupDialog != null)
			{
				if (response.Value != null)
				{
					_setupDialog.SetButtonAttached((ESocialNetwork)response.Value.GetValueOrDefault());
				}
			}
		}
		else
		{
			DialogFactory.ShowErrorMessageBox(response.Message);
		}
	}

	#endregion

	/// <summary>
	/// Closes any open dialog first so only one exists, then subscribes the handlers to the new
	/// one. Attach buttons are wired only in Logged mode.
	/// </summary>
	private void ShowSetupDialog(SetupDialogParams.ESetupDialogStatus status, int attachedSocialNetworkMask)
	{
		if (_setupDialog != null)
		{
			_setupDialog.Close();
		}

		var setupDialogParams = new SetupDialogParams(status, attachedSocialNetworkMask);
		_setupDialog = DialogFactory.GetSetupDialog(setupDialogParams);
		_setupDialog.ChangeCharacterButtonEvent += OnChangeCharacterButton;
		_setupDialog.ExitButtonEvent += OnExitButton;
		_setupDialog.SupportButtonClick += OnSupportButtonClick;
		if (status == SetupDialogParams.ESetupDialogStatus.Logged)
		{
			_setupDialog.AttachSocialNetworkEvent += OnAttachSocialNetwork;
		}
		_setupDialog.Show(ECanvasType.ModalWindow);
	}

    /// <summary>
    /// dialog is declared before it is assigned so the callback can capture it. OK starts the
    /// upload on the setup dialog; any other result closes the form.
    /// </summary>
    private void OnSupportButtonClick()
    {

        FeedbackFormDialog dialog = null;
        dialog = DialogFactory.ShowFeedbackFormDialog(delegate (EMessageBoxResult result) 
        {
            if(result == EMessageBoxResult.MB_OK)
            {
                _setupDialog.StartCoroutine(UploadFeedbackRequest(dialog));
            }
            else
            {
                dialog.Close();
            }
        });
    }

	/// <summary>
	/// Resolves SessionController from the container at confirm time and exits the application on
	/// OK.
	/// </summary>
	private void OnExitButton()
	{
		string caption = "initialize_game.messages.confirms.exit.caption";
		string message = "initialize_game.messages.confirms.exit.message";

		DialogFactory.ShowConfirmMessageBox(
			caption,
			(EMessageBoxResult result) => 
			{
				if (result == EMessageBoxResult.MB_OK)
				{
					SessionController sc = DependencyContainer.GetContainer().Resolve<SessionController>();
					sc.ApplicationExit();
				}
			},
			message
		);
	}

	/// <summary>
	/// Logged-in players change character with a QuitRequest sent. With only the character list
	/// loaded, the button logs out of the account. Otherwise it does nothing.
	/// </summary>
	private void OnChangeCharacterButton()
	{
		if (UserData.LoggedIn)
		{
			string caption = "initialize_game.messages.confirms.changecharacter.caption";
			string message = "initialize_game.messages.confirms.changecharacter.message";

			DialogFactory.ShowConfirmMessageBox(
				caption,
				null,
				(EMessageBoxResult result) =>
				{
					if (result == EMessageBoxResult.MB_OK)
					{
						SessionController.ChangeCharacter(true);
					}
				},
				message
			);
		}
		else if (UserData.AccountCharactersReceived)
		{
			string caption = "initialize_game.messages.confirms.exitfromaccount.caption";
			string message = "initialize_game.messages.confirms.exitfromaccount.message";

			DialogFactory.ShowConfirmMessageBox(
				caption,
				null,
				(EMessageBoxResult result) =>
				{
					if (result == EMessageBoxResult.MB_OK)
					{
						SessionController.Logout();
					}
				},
				message
			);
		}
	}

	#region ISocialAuthorizationHelperCallbackReceiver

	/// <summary>
	/// No progress UI is shown for attach flows.
	/// </summary>
	public void BeginAuthorization()
	{
	}

	public void BeginAuthorization(string text, UnityAction cancelButtonCallback)
	{
	}

	/// <summary>
	/// Sends the uid as the attach credential with no password. Other networks, including
	/// EMAIL_ACCOUNT, are ignored here.
	/// </summary>
	public void EndAuthorizationWithSuccess(ESocialNetwork network, string uid)
	{
		switch (network)
		{
			case ESocialNetwork.VKONTAKTE:
			case ESocialNetwork.FACEBOOK:
			case ESocialNetwork.GOOGLE:
			case ESocialNetwork.MYWORLD:
			case ESocialNetwork.GOOGLE_PLAY:
			case ESocialNetwork.IOS_GAME_CENTER:
			{
				NetworkConnection.Instance.SendRequest(new AttachSocialNetworkRequest(network, uid, null));
				break;
			}
		}
	}

	/// <summary>
	/// Without a caption, a generic error box is used.
	/// </summary>
	public void EndAuthorizationWithError(ESocialNetwork network, string caption, string message)
	{
		if (caption == null)
		{
			DialogFactory.ShowErrorMessageBox(message);
		}
		else
		{
			DialogFactory.ShowMessageBox(caption, null, null, message);
		}
	}

	/// <summary>
	/// The helper's coroutines run on the current setup dialog, which is null until one has been
	/// shown.
	/// </summary>
	public MonoBehaviour GetOwnerForCoroutines()
	{
		return _setupDialog;
	}

	#endregion
}
