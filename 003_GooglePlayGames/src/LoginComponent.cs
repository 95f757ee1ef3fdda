/*
 * Concrete login panel: platform and social buttons raise button events, and the email button runs
 * a credential dialog that the class tracks in _accountCredentialDialog. Submitting hides the
 * dialog and raises the email authorization event; the outcome, arriving through
 * SetEmailAcountAuthorizationResult, either closes the dialog or shows it again for a new
 * password.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class LoginComponent : AbstractLoginComponent
{
	private BaseInternalAccountCredentialDialog _accountCredentialDialog;

	private bool _socialPanelSwitched;

	[SerializeField]
	protected Button DeviceIdentificatorButton;

	[SerializeField]
	protected Button DefaultPlatformButton;

	[SerializeField]
	protected Button FacebookAccountButton;

	[SerializeField]
	protected Button VKontakteAccountButton;

	[SerializeField]
	protected Button EmailAccountButton;

	[SerializeField]
	protected Button SocialPanelSwitcherButton;

	[SerializeField]
	protected Transform SocialPanel;

	[SerializeField]
	protected Text EnterCaptionText;

	[SerializeField]
	protected Sprite DefaultPlatformIOSSprite;

	[SerializeField]
	protected Sprite DefaultPlatformGooglePlaySprite;

	protected void Awake()
	{
		// The device-identifier button reports itself as PlayButton rather than under its own
		// name.
		DeviceIdentificatorButton.onClick.AddListener(() => FireLoginButtonClick(ELoginComponentButton.PlayButton));
		DefaultPlatformButton.onClick.AddListener(() => FireLoginButtonClick(ELoginComponentButton.DefaultPlatformButton));
		FacebookAccountButton.onClick.AddListener(() => FireLoginButtonClick(ELoginComponentButton.FacebookAccountButton));
		VKontakteAccountButton.onClick.AddListener(() => FireLoginButtonClick(ELoginComponentButton.VKontakteAccountButton));
		EmailAccountButton.onClick.AddListener(OnEmailAccountButtonClick);
		SocialPanelSwitcherButton.onClick.AddListener(OnSocialPanelSwitcherButtonClick);
	}

	protected void Start()
	{
		ResourceStrings.LocalizeText(EnterCaptionText, "initialize_game.login.additional_login_ways");
		ResourceStrings.LocalizeButton(DeviceIdentificatorButton, "scenes.launchscene.authorization.play_button");
		// The default-platform button always gets the Google Play sprite.
		DefaultPlatformButton.GetComponent<Image>().sprite = DefaultPlatformGooglePlaySprite;
	}

	private void OnSocialPanelSwitcherButtonClick()
	{
		// One-shot: after the first click the social panel stays open and the caption stays
		// hidden.
		if (_socialPanelSwitched)
			return;
		_socialPanelSwitched = true;
		EnterCaptionText.gameObject.SetActive(false);
		SocialPanel.gameObject.SetActive(true);
		StartCoroutine(DisablePanelButtonAfterClickSound());
	}

	private IEnumerator DisablePanelButtonAfterClickSound()
	{
		// Disabling waits for the end of the frame, so the click being handled finishes on a
		// still-interactable button.
		yield return new WaitForEndOfFrame();
		SocialPanelSwitcherButton.interactable = false;
	}

	private void OnEmailAccountButtonClick()
	{
		// Any dialog already open is closed first, so only one credential dialog is tracked at a
		// time.
		CloseAccountCredentialDialog();
		var accountCredentialDialog = DialogFactory.ShowRequestEmailAndPasswordDialog(OnAuthorizationByEmailAccount);
		accountCredentialDialog.RegistrationButtonClick += () =>
		{
				CloseAccountCredentialDialog();
				FireLoginButtonClick(ELoginComponentButton.RegistrationNewEmailAccount);
		};
		// Forgot password leaves the dialog open, unlike registration, which closes it before
		// raising its event.
		accountCredentialDialog.ForgotPasswordButtonClick += () =>
		{
				FireLoginButtonClick(ELoginComponentButton.ForgotPasswordButton);
		};
		_accountCredentialDialog = accountCredentialDialog;
	}

	private void CloseAccountCredentialDialog()
	{
		if (_accountCredentialDialog != null)
			_accountCredentialDialog.Close();
		_accountCredentialDialog = null;
	}

	private void OnAuthorizationByEmailAccount(EMessageBoxResult result)
	{
		if (result == EMessageBoxResult.MB_OK && _accountCredentialDialog != null)
		{
			// The dialog is only hidden, not closed, so its fields survive until the answer
			// arrives; stayLogged is always true from this path.
			Unity3DHelper.SetActive(_accountCredentialDialog, false);
			FireEmailAcountAuthorization(_accountCredentialDialog.Email, _accountCredentialDialog.Password, true);
		}
		else
		{
			// Any result other than OK, or OK with no tracked dialog, closes and forgets the
			// dialog.
			CloseAccountCredentialDialog();
		}
	}

	public override void SetEmailAcountAuthorizationResult(bool success)
	{
		if (_accountCredentialDialog != null)
		{
			if (success)
			{
				CloseAccountCredentialDialog();
			}
			else
			{
				Unity3DHelper.SetActive(_accountCredentialDialog, true);
				_accountCredentialDialog.ResetPassword();
			}
		}
	}
}
