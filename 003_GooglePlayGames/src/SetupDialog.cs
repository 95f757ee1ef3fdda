/*
 * Settings dialog. Its sliders write volumes straight into GameSettings, and its buttons raise
 * events for their handlers. InitializeDialog fills the dialog from its params: a logged-in status
 * shows the account panel with each network button reflecting the attached-network mask, and other
 * statuses switch to a narrow layout without it. SetButtonAttached lets a caller mark one network
 * as attached later, for example after an attach request succeeds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SetupDialog : BaseModalDialogWithCloseButton<SetupDialogParams>
{
	[SerializeField]
	protected RectTransform DialogTransform;

	[SerializeField]
	protected GameObject AttachAccountPanel;

	[SerializeField]
	protected Text CaptionText;

	[Header("SoundSetting")]
	[SerializeField]
	protected Text SoundPanelCaption;

	[SerializeField]
	protected Text MusicCaptionText;

	[SerializeField]
	protected Slider MusicSlider;

	[SerializeField]
	protected Text SoundCaptionText;

	[SerializeField]
	protected Slider SoundSlider;

	[Header("Graphic settings")]
	[SerializeField]
	protected Transform GraphicSettingsContainer;

	[SerializeField]
	protected Text GraphicPanelCaption;

	[SerializeField]
	protected Text ResolutionCaptionText;

	[SerializeField]
	protected Dropdown ResolutionDropdown;

	[SerializeField]
	protected Toggle FullScreenCheckBox;

	[SerializeField]
	protected Button ChangeCharacterButton;

	[SerializeField]
	protected Button ExitButton;

	[SerializeField]
	protected Text AccountsPanelCaption;

	[SerializeField]
	protected Sprite ChangeCharacterSprite;

	[SerializeField]
	protected Sprite ChangeAccountSprite;

	[SerializeField]
	protected Sprite GameCenterSprite;

	[SerializeField]
	protected Button PrivatePolicyButton;

	[SerializeField]
	protected Button SupportButton;

	[SerializeField]
	protected SetupDialogButton FacebookButton;

	[SerializeField]
	protected SetupDialogButton VKButton;

	[SerializeField]
	protected SetupDialogButton EMailButton;

	[SerializeField]
	protected SetupDialogButton PlatformButton;

	[SerializeField]
	protected SetupDialogButton MyWorldButton;

	[SerializeField]
	protected SetupDialogButton GooglePlusButton;

	[SerializeField]
	protected Text HintText;

	public event Action ChangeCharacterButtonEvent;

	public event Action ExitButtonEvent;

	public event Action<ESocialNetwork> AttachSocialNetworkEvent;

	public event Action AttachDeviceEvent;

	public event Action SupportButtonClick;

	public override void Start()
	{
		base.Start();
		// Each slider change goes to GameSettings immediately; this class has no apply or cancel
		// step.
		MusicSlider.onValueChanged.AddListener(delegate(float volume)
		{
			GameSettings.Instance.MusicVolume = volume;
		});
		SoundSlider.onValueChanged.AddListener(delegate(float volume)
		{
			GameSettings.Instance.SoundVolume = volume;
		});
		ChangeCharacterButton.onClick.AddListener(OnChangeCharacterButton);
		ExitButton.onClick.AddListener(OnExitButtonEvent);
		PrivatePolicyButton.onClick.AddListener(OnPrivatePolicyButton);
		SupportButton.onClick.AddListener(FireSupportButtonClick);
		FacebookButton.onClick.AddListener(delegate
		{
			FireAttachSocialNetworkEvent(ESocialNetwork.FACEBOOK);
		});
		VKButton.onClick.AddListener(delegate
		{
			FireAttachSocialNetworkEvent(ESocialNetwork.VKONTAKTE);
		});
		EMailButton.onClick.AddListener(delegate
		{
			FireAttachSocialNetworkEvent(ESocialNetwork.EMAIL_ACCOUNT);
		});
		PlatformButton.onClick.AddListener(delegate
		{
			// The platform button asks to attach GOOGLE_PLAY.
			FireAttachSocialNetworkEvent(ESocialNetwork.GOOGLE_PLAY);
		});
		PrepareStandalone();
	}

	private void PrepareStandalone()
	{
	}

	private void OnPrivatePolicyButton()
	{
		Application.OpenURL("https://www.gamestudio.example/about/privacypolicy");
	}

	protected override void InitializeDialog(SetupDialogParams dialogParams)
	{
		ResourceStrings.LocalizeText(CaptionText, "initialize_game.setup_dialog.caption");
		ResourceStrings.LocalizeText(SoundPanelCaption, "initialize_game.setup_dialog.sliders.panelcaption");
		ResourceStrings.LocalizeText(MusicCaptionText, "initialize_game.setup_dialog.sliders.music");
		ResourceStrings.LocalizeText(SoundCaptionText, "initialize_game.setup_dialog.sliders.sound");
		// Sliders start at the current stored volumes.
		MusicSlider.value = GameSettings.Instance.MusicVolume;
		SoundSlider.value = GameSettings.Instance.SoundVolume;
		if (dialogParams.Status == SetupDialogParams.ESetupDialogStatus.Logged)
		{
			ResourceStrings.LocalizeText(HintText, "initialize_game.setup_dialog.account_hint");
			ResourceStrings.LocalizeText(AccountsPanelCaption, "initialize_game.setup_dialog.buttons.account_panel_caption");
			// Each button's state comes from checking its network against the attached-network
			// mask.
			FacebookButton.SetButtonState(ESocialNetworkExtention.IsNetworkAttached(ESocialNetwork.FACEBOOK, dialogParams.AttachedSocialNetworkMask));
			VKButton.SetButtonState(ESocialNetworkExtention.IsNetworkAttached(ESocialNetwork.VKONTAKTE, dialogParams.AttachedSocialNetworkMask));
			EMailButton.SetButtonState(ESocialNetworkExtention.IsNetworkAttached(ESocialNetwork.EMAIL_ACCOUNT, dialogParams.AttachedSocialNetworkMask));
			ResourceStrings.LocalizeText(PrivatePolicyButton.GetComponentInChildren<Text>(), "initialize_game.setup_dialog.buttons.private_policy_button");
			// The platform button is activated only in the logged-in layout.
			Unity3DHelper.SetActive(PlatformButton, true);
			PlatformButton.SetButtonState(ESocialNetworkExtention.IsNetworkAttached(ESocialNetwork.GOOGLE_PLAY, dialogParams.AttachedSocialNetworkMask));
			Image component = ChangeCharacterButton.GetComponent<Image>();
			component.sprite = ChangeCharacterSprite;
		}
		else
		{
			// Any status other than Logged uses the narrow layout.
			SwitchToSmallMode(dialogParams.Status);
		}
	}

	public void SetButtonAttached(ESocialNetwork value)
	{
		SetupDialogButton setupDialogButton = null;
		switch (value)
		{
		case ESocialNetwork.FACEBOOK:
			setupDialogButton = FacebookButton;
			break;
		case ESocialNetwork.VKONTAKTE:
			setupDialogButton = VKButton;
			break;
		case ESocialNetwork.EMAIL_ACCOUNT:
			setupDialogButton = EMailButton;
			break;
		case ESocialNetwork.GOOGLE_PLAY:
		// GOOGLE_PLAY and IOS_GAME_CENTER both map to the one platform button. Any other value
		// leaves the button null, and nothing changes.
		case ESocialNetwork.IOS_GAME_CENTER:
			setupDialogButton = PlatformButton;
			break;
		}
		if (setupDialogButton != null)
		{
			setupDialogButton.SetButtonState(true);
		}
	}

	private void SwitchToSmallMode(SetupDialogParams.ESetupDialogStatus status)
	{
		// Width becomes 410 while the current height is kept.
		DialogTransform.sizeDelta = new Vector2(410f, DialogTransform.rect.height);
		AttachAccountPanel.SetActive(false);
		Unity3DHelper.SetActive(PrivatePolicyButton, false);
		// In the character list the button takes the change-account sprite; for any other
		// non-logged status it is hidden.
		if (status == SetupDialogParams.ESetupDialogStatus.CharacterList)
		{
			Image component = ChangeCharacterButton.GetComponent<Image>();
			component.sprite = ChangeAccountSprite;
		}
		else
		{
			ChangeCharacterButton.gameObject.SetActive(false);
		}
	}

	protected virtual void OnChangeCharacterButton()
	{
		// The dialog closes before the event is raised, so handlers run with it already closed.
		Close();
		Action changeCharacterButtonEvent = this.ChangeCharacterButtonEvent;
		if (changeCharacterButtonEvent != null)
		{
			changeCharacterButtonEvent();
		}
	}

	protected virtual void OnExitButtonEvent()
	{
		// Unlike the change-character button, exit raises its event without closing the dialog.
		Action exitButtonEvent = this.ExitButtonEvent;
		if (exitButtonEvent != null)
		{
			exitButtonEvent();
		}
	}

	protected override bool IsAutoCloseDialog()
	{
		return true;
	}

	protected void FireAttachSocialNetworkEvent(ESocialNetwork socialNetwork)
	{
		Action<ESocialNetwork> attachSocialNetworkEvent = this.AttachSocialNetworkEvent;
		if (attachSocialNetworkEvent != null)
		{
			attachSocialNetworkEvent(socialNetwork);
		}
	}

	protected virtual void FireAttachDeviceEvent()
	{
		Action attachDeviceEvent = this.AttachDeviceEvent;
		if (attachDeviceEvent != null)
		{
			attachDeviceEvent();
		}
	}

	protected virtual void FireSupportButtonClick()
	{
		Action supportButtonClick = this.SupportButtonClick;
		if (supportButtonClick != null)
		{
			supportButtonClick();
		}
	}
}
