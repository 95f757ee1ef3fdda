/*
 * Registration form built on the credential dialog, with an optional confirm-password field and
 * stricter validation. Checks run in order: email (non-empty and matching EmailRegex), password
 * (non-empty and at least 8 characters), then confirm password (non-empty and ordinally equal to
 * the password field). The chain stops at the first failure, so one message shows at a time. The
 * confirm widgets may be missing; every use is null-checked, and without them the confirm step
 * passes.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class RegistrationAccountDialog : BaseInternalAccountCredentialDialog
{
    [SerializeField]
    protected                 Text       PasswordCheckLabelText;
    [SerializeField]
    protected                 InputField PasswordCheckInputField;
    [SerializeField]
    protected                 Text       PasswordCheckValidationText;

    /// <summary>
    /// The confirm listener is added in Start, unlike the email and password listeners, which the
    /// core adds during InitializeDialog.
    /// </summary>
    public override void Start()
    {
        base.Start();
        if (PasswordCheckInputField != null)
        {
            PasswordCheckInputField.onValueChanged.AddListener(OnConfirmPasswordChange);
        }
    }

    protected override void InitializeDialog(MessageBoxShowDialogParams dialogParams)
    {
        base.InitializeDialog(dialogParams);
        if (PasswordCheckLabelText != null)
        {
            ResourceStrings.LocalizeText(PasswordCheckLabelText, "messages.confirms.emaildialog.registration.confirm_password");    
        }
        // Replaces the email label text set by the core's Init, so it must run after
        // base.InitializeDialog.
        ResourceStrings.LocalizeText(EmailLabelText, "messages.confirms.emaildialog.registration.email");
    }

    /// <summary>
    /// Unlike the core's handlers, this hides the message on any change, even when the field
    /// becomes empty.
    /// </summary>
    private void OnConfirmPasswordChange(string value)
    {
        if (PasswordCheckValidationText != null && PasswordCheckValidationText.gameObject.activeSelf)
        {
            PasswordCheckValidationText.gameObject.SetActive(false);
        }
    }

    #region inputValidating
    private static readonly Regex EmailRegex = new Regex(@"^(?:[A-z0-9_\-]+\.)*[A-z0-9_\-]+@(?:[A-z0-9\-]*[A-z0-9]\.)+[A-z]{2,4}$");

    protected override bool ValidateInput()
    {
        var checkEmail = ValidateInput(EmailInputField, EmailValidationText, (string text, out string message) => {
                           if (string.IsNullOrEmpty(text))
                           {
                               message = "messages.errors.authorization.emaildialog.empty_email";
                               return;
                           }
                           if (!EmailRegex.IsMatch(text))
                           {
                              message = "messages.errors.authorization.emaildialog.wrong_email";
                               return;
                           }
                           message = null;
                       });
        if (!checkEmail)
        {
            return false;
        }


        var checkPassword = ValidateInput(PasswordInputField, PasswordValidationText, (string text, out string message) => {
                                message = string.IsNullOrEmpty(text) ? "messages.errors.authorization.emaildialog.empty_password" : null;
                                if (message != null) return;
                                // Length is counted on the trimmed text, so "  1234567  " counts
                                // as 7 characters and is too short.
                                if (text.Length < 8)
                                {
                                    message = "messages.errors.authorization.emaildialog.small_password";
                                    return;
                                }
                                message = null;
                           });
        if (!checkPassword)
        {
            return false;
        }

        // check via confirm password
        var checkConfirmPassword = true;
        
        if (PasswordCheckInputField != null && PasswordCheckValidationText != null)
        {
            checkConfirmPassword = ValidateInput(PasswordCheckInputField, PasswordCheckValidationText, (string text, out string message) => {
                message = string.IsNullOrEmpty(text) ? "messages.errors.authorization.emaildialog.empty_confirm_password" : null;
                if (message != null) return;
                // The confirm text arrives trimmed, but the password field is read raw. A password
                // ending in a space therefore never matches its confirmation.
                var passwordText = PasswordInputField.text;
                if (!text.Equals(passwordText, System.StringComparison.Ordinal))
                {
                    message = "messages.errors.authorization.emaildialog.wrong_confirm_password";
                    return;
                }
                message = null;
            });
        }
        
        return checkConfirmPassword;
    }

    /// <summary>
    /// Also hides the confirm message, which the core does not know about.
    /// </summary>
    protected override void ClearValidationResults()
    {
        base.ClearValidationResults();

        if (PasswordCheckValidationText != null)
        {
            PasswordCheckValidationText.gameObject.SetActive(false);
        }
    }
    #endregion
}
