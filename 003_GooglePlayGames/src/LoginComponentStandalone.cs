/*
 * Standalone login screen. It wires account buttons to login events and validates email and
 * password before requesting email authorization. It also expands a registration panel on demand.
 * Awake builds the credential dialog core from the email and password widgets; Start initializes
 * it, localizes labels and hooks up the buttons. Pressing Enter or keypad Enter follows the same
 * path as clicking the enter button.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

/**
 * Component show UI to direct to standalone game application.
 */
public class LoginComponentStandalone : AbstractLoginComponent {
    // Inner core part of Login UI logic
    private InternalAccountCredentialDialogCore _accountCredentialDialogCore;

    /// <summary>
    /// Registration button press flag.
    /// </summary>
    private bool _registrationPanelSwitched;

    // --- Exposed UI Components ---------
	[Header("AuthorizationForm")]

    [SerializeField]
    protected Text EnterThroughLabel;

    #region OuthAccounts
    /// <summary>
    /// Each account button must be assigned in the Inspector, since Start adds a listener to it
    /// directly.
    /// </summary>
    [SerializeField]
    protected Button LoginFacebookButton;

    [SerializeField]
    protected Button LoginVKontakteButton;

    [SerializeField]
    protected Button LoginMyWorldButton;
    
    [SerializeField]
    protected Button LoginGooglePlusButton;
	
    [SerializeField]
    protected Button LoginOdnoklassnikiButton;

    #endregion

    /// <summary>
    /// The email and password labels, fields and validation texts are passed to the dialog core in
    /// Awake; validation and clearing act through that core.
    /// </summary>
    [SerializeField]
    protected Text EmailInputLabel;

    [SerializeField]
    protected InputField EmailInputField;

    [SerializeField]
    protected Text EmailValidationText;

    [SerializeField]
    protected Text PasswordInputLabel;

    [SerializeField]
    protected InputField PasswordInputField;

    [SerializeField]
    protected Text PasswordValidationText;

    /// <summary>
    /// Its state is sent as the stay-logged flag with each email authorization request.
    /// </summary>
    [SerializeField]
    protected Toggle StayLoggedToggle;

    [SerializeField]
    protected Text StayLoggedLableText;

    [SerializeField]
    protected Button EnterButton;

    [SerializeField]
    protected Button ForgotPasswordButton;

    /// <summary>
    /// Registration section: RegistrationPanelButton swaps RegistrationPanelCaption for
    /// RegistrationButtonsPanel.
    /// </summary>
    [Header("Registration")]

    [SerializeField]
    protected Button RegistrationPanelButton;

    [SerializeField]
    protected Text RegistrationPanelCaption;
    
    [SerializeField]
    protected GameObject RegistrationButtonsPanel;

    #region RegOuthAccounts

    [SerializeField]
    protected Button RegistrationFacebookButton;

    [SerializeField]
    protected Button RegistrationVKontakteButton;

    [SerializeField]
    protected Button RegistrationMyWorldButton;

    [SerializeField]
    protected Button RegistrationGooglePlusButton;
	
    [SerializeField]
    protected Button RegistrationEmailButton;
    #endregion

    // Component methods
    protected void Awake()
    {
        _accountCredentialDialogCore = new InternalAccountCredentialDialogCore(EmailInputLabel, PasswordInputLabel,
                                                                               EmailInputField, PasswordInputField,
                                                                               EmailValidationText, PasswordValidationText);
    }

    /**
     * Initialize Login standalone application UI.
     */
    protected void Start()
    {
        _accountCredentialDialogCore.Init();

        ResourceStrings.LocalizeText(EnterThroughLabel, "scenes.launchscene.authorization.standalone.enter_through_label");

        ResourceStrings.LocalizeButton(ForgotPasswordButton, "messages.confirms.emaildialog.forgotpassword");
        ResourceStrings.LocalizeButton(EnterButton, "scenes.launchscene.authorization.play_button");
        ResourceStrings.LocalizeText(RegistrationPanelCaption, "scenes.launchscene.authorization.standalone.registration_label");

        ResourceStrings.LocalizeText(StayLoggedLableText, "scenes.launchscene.authorization.standalone.stay_logged_label");

        // Login and registration variants of an account share one enum value, so both raise the
        // same login request.
        InitializeButton(LoginFacebookButton, ELoginComponentButton.FacebookAccountButton);
        InitializeButton(RegistrationFacebookButton, ELoginComponentButton.FacebookAccountButton);

        InitializeButton(LoginVKontakteButton, ELoginComponentButton.VKontakteAccountButton);
        InitializeButton(RegistrationVKontakteButton, ELoginComponentButton.VKontakteAccountButton);

        InitializeButton(LoginMyWorldButton, ELoginComponentButton.MyWorldAccountButton);
        InitializeButton(RegistrationMyWorldButton, ELoginComponentButton.MyWorldAccountButton);

        InitializeButton(LoginGooglePlusButton, ELoginComponentButton.GooglePlusAccountButton);
        InitializeButton(RegistrationGooglePlusButton, ELoginComponentButton.GooglePlusAccountButton);

		// Email has only a registration button, and Odnoklassniki only a login button.
		InitializeButton(RegistrationEmailButton, ELoginComponentButton.RegistrationNewEmailAccount);

        InitializeButton(LoginOdnoklassnikiButton, ELoginComponentButton.OdnoklassnikiAccountButton);

        // The enter button gets its own validating handler; Forgot Password goes through the
        // generic login event.
        EnterButton.onClick.AddListener(OnEnterButtonClick);
        InitializeButton(ForgotPasswordButton, ELoginComponentButton.ForgotPasswordButton);

        RegistrationPanelButton.onClick.AddListener(SwitchRegistrationPanel);

        // Puts focus in the email field so typing can start at once.
        EmailInputField.Select();
        EmailInputField.ActivateInputField();
    }

    /// <summary>
    /// Switches panel "Or register new with" to buttons.
    /// </summary>
    private void SwitchRegistrationPanel()
    {
        // One-way switch: after the buttons are shown, later clicks do nothing.
        if(_registrationPanelSwitched)
        {
            return;
        }

        Unity3DHelper.SetActive(RegistrationPanelCaption, false);
        Unity3DHelper.SetActive(RegistrationButtonsPanel, true);
        _registrationPanelSwitched = true;

        // Disabling waits until the end of the frame, so the click that triggered it finishes
        // first.
        StartCoroutine(DisableButtonAfterClickSound());
    }

    private IEnumerator DisableButtonAfterClickSound()
    {
        yield return new WaitForEndOfFrame();

        // Disables only the Button component; the button object stays visible.
        RegistrationPanelButton.enabled = false;
    }

    /// <summary>
    /// Initializes button to login different account on button press.
    /// </summary>
    /// 
    /// <param name="button">button to initialize</param>
    private void InitializeButton(Button button, ELoginComponentButton value)
    {
        // Each call's lambda captures its own value, so every button reports the enum value it was
        // given.
        button.onClick.AddListener(() => FireLoginButtonClick(value));
    }

    /// <summary>
    /// Starts game server connection session.
    /// </summary>
    private void OnEnterButtonClick()
    {
        // Old validation messages are cleared before each attempt; authorization is requested only
        // when validation passes.
        _accountCredentialDialogCore.ClearValidationResults();

        if(_accountCredentialDialogCore.DefaultEmailAndPasswordValidate())
        {
            FireEmailAcountAuthorization(EmailInputField.text, PasswordInputField.text, StayLoggedToggle.isOn);
        }
    }

    /// <summary>
    /// Catches enter button press and simulates OnEnterButtonClick.
    /// </summary>
    public void Update()
    {
        // Invoking the button's listeners on key release sends keyboard submits through the same
        // validation as a click.
        if(Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return))
        {
            EnterButton.onClick.Invoke();
        }
    }

    /// <summary>
    /// A failed email login clears only the password, leaving the email for another try; success
    /// leaves both fields.
    /// </summary>
    public override void SetEmailAcountAuthorizationResult(bool success)
    {
        if(!success)
        {
            // Erases input field for security reason
            PasswordInputField.text = string.Empty;
        }
    }
}
