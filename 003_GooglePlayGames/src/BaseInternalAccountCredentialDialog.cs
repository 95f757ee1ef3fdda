/*
 * Collects an email and a password in a confirm message box and accepts OK only when the input
 * passes validation. InitializeDialog builds an InternalAccountCredentialDialogCore over the six
 * serialized widgets and calls its Init, which localizes the labels and hides a field's validation
 * message once the user types non-blank text. On OK, old messages are cleared and the subclass's
 * ValidateInput runs, usually through the core's ValidateInput with a check delegate that returns
 * a resource key. Only when it passes are Email and Password captured and the base handler called.
 * A failed check leaves the dialog open with its message shown.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseInternalAccountCredentialDialog : ConfirmMessageBox
{
    /// <summary>
    /// Created in InitializeDialog and null before it, so DialogCore, ClearValidationResults and
    /// the ValidateInput helper may only be used after initialisation.
    /// </summary>
    private InternalAccountCredentialDialogCore _dialogCore;

    [SerializeField] protected                 Text       EmailLabelText;
    [SerializeField] protected                 Text       PasswordLabelText;
    [SerializeField] protected                 InputField EmailInputField;
    [SerializeField] protected                 InputField PasswordInputField;
    [SerializeField] protected                 Text       EmailValidationText;
    [SerializeField] protected                 Text       PasswordValidationText;

    protected abstract bool ValidateInput();

    #region normalDefaultEmailDialog
    /// <summary>
    /// Set only when OK passes validation, so after a cancel these hold empty strings or the values
    /// from an earlier accepted OK.
    /// </summary>
    private         string _email    = string.Empty;
    private         string _password = string.Empty;
    #endregion

    protected override void InitializeDialog(MessageBoxShowDialogParams dialogParams)
    {
        // Cleared before base initialisation runs; the non-OK branch of OnButtonClick calls Close
        // itself, while the OK branch does not.
        AutoClose = false;

        base.InitializeDialog(dialogParams);

        // A new core is built on every InitializeDialog call, and Init adds onValueChanged
        // listeners each time, so initialising twice on the same fields attaches the hide
        // listeners twice.
        _dialogCore = new InternalAccountCredentialDialogCore(EmailLabelText, PasswordLabelText, EmailInputField, PasswordInputField, EmailValidationText, PasswordValidationText);
        _dialogCore.Init();
    }

    /// <summary>
    /// Lets subclasses run a single field check against the core without reaching for DialogCore
    /// directly.
    /// </summary>
    protected bool ValidateInput(InputField field, Text validationText, CheckInputDelegate checkInputDelegate)
    {
        return DialogCore.ValidateInput(field, validationText, checkInputDelegate);
    }

    /// <summary>
    /// On OK, a failed check returns before base.OnButtonClick, so the dialog keeps its messages on
    /// screen. Any other result goes to the base handler and then Close.
    /// </summary>
    protected override void OnButtonClick(EMessageBoxResult result)
    {
        if (result == EMessageBoxResult.MB_OK)
        {
            // Clearing first means only messages from this attempt stay visible, since
            // ValidateInput only ever switches messages on.
            ClearValidationResults();

            if (ValidateInput())
            {
                // The raw field text is stored, including spaces, although the checks ran on
                // trimmed text.
                _email    = EmailInputField.text;
                _password = PasswordInputField.text;

                base.OnButtonClick(result);
                return;
            }
            return;
        }

        base.OnButtonClick(result);
        Close();
    }

    protected virtual void ClearValidationResults()
    {
        DialogCore.ClearValidationResults();
    }

    public string Email
    {
        get { return _email; }
    }

    public string Password
    {
        get { return _password; }
    }

    protected InternalAccountCredentialDialogCore DialogCore
    {
        get { return _dialogCore; }
    }

    /// <summary>
    /// Clears only the input field; the Password property keeps its last accepted value.
    /// </summary>
    public void ResetPassword()
    {
        PasswordInputField.text = string.Empty;
    }
}

/// <summary>
/// Holds the shared widgets so that localization, hiding messages on typing and empty-field checks
/// can be reused by dialogs with different base classes.
/// </summary>
public class InternalAccountCredentialDialogCore
{
    private readonly Text       _emailLabelText;
    private readonly Text       _passwordLabelText;
    private readonly InputField _emailInputField;
    private readonly InputField _passwordInputField;
    private readonly Text       _emailValidationText;
    private readonly Text       _passwordValidationText;

    public InternalAccountCredentialDialogCore(Text emailLabelText, 
                                               Text passwordLabelText, 
                                               InputField emailInputField, 
                                               InputField passwordInputField, 
                                               Text emailValidationText, 
                                               Text passwordValidationText)
    {
        _emailLabelText         = emailLabelText;
        _passwordLabelText      = passwordLabelText;
        _emailInputField        = emailInputField;
        _passwordInputField     = passwordInputField;
        _emailValidationText    = emailValidationText;
        _passwordValidationText = passwordValidationText;
    }

    public void Init()
    {
        ResourceStrings.LocalizeText(_emailLabelText,    "messages.confirms.emaildialog.email");
        ResourceStrings.LocalizeText(_passwordLabelText, "messages.confirms.emaildialog.password");
        // Listeners stay attached for the lifetime of the fields; nothing here removes them.
        _emailInputField.onValueChanged.AddListener(OnEmailChanged);
        _passwordInputField.onValueChanged.AddListener(OnPasswordChange);
    }

    /// <summary>
    /// Hides the message only when the new text has non-whitespace content, so typing spaces alone
    /// leaves an error showing.
    /// </summary>
    private void OnEmailChanged(string value)
    {
        if (_emailValidationText.gameObject.activeSelf && !string.IsNullOrEmpty(value.Trim()))
        {
            _emailValidationText.gameObject.SetActive(false);
        }
    }

    private void OnPasswordChange(string value)
    {
        if (_passwordValidationText.gameObject.activeSelf && !string.IsNullOrEmpty(value.Trim()))
        {
            _passwordValidationText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs the delegate on trimmed text. A non-null message is a resource key that is localized
    /// into validationText, shown, and makes the result false. Example: the text "   " trims to "",
    /// an empty-check delegate returns its key, and false is returned.
    /// </summary>
    public bool ValidateInput(InputField field, Text validationText, CheckInputDelegate checkInputDelegate)
    {
        var text = field.text.Trim();
        string message;
        checkInputDelegate(text, out message);
        if (message != null)
        {
            validationText.text = ResourceStrings.GetString(message);
            validationText.gameObject.SetActive(true);
            return false;
        }
        return true;
    }

    public void ClearValidationResults()
    {
        Unity3DHelper.SetActive(_emailValidationText, false);
        Unity3DHelper.SetActive(_passwordValidationText, false);
    }

    /// <summary>
    /// Email is checked first and a failure returns at once, so the password message stays hidden
    /// until the email is valid.
    /// </summary>
    public bool DefaultEmailAndPasswordValidate()
    {
        var emailResult = ValidateInput(_emailInputField, _emailValidationText, (string text, out string message) => {
            message = string.IsNullOrEmpty(text) ? "messages.errors.authorization.emaildialog.empty_email" : null;
        });
        
        if(!emailResult)
        {
            return false;
        }

        return ValidateInput(_passwordInputField, _passwordValidationText, (string text, out string message) => {
                    message = string.IsNullOrEmpty(text) ? "messages.errors.authorization.emaildialog.empty_password" : null;
                });
    }
}
