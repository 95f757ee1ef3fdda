/*
 * Shows a support feedback form whose OK goes on to the base confirm handling only when the
 * trimmed input text is not empty; otherwise an error notification shows and the form stays open.
 * Cancel calls Close directly. Message returns the text saved by the last check.
 */
using UnityEngine;
using UnityEngine.UI;

public class FeedbackFormDialog : ConfirmMessageBox
{
    [SerializeField]
    protected Text MesageLabelText;
    [SerializeField]
    protected InputField MessageInputField;

    private string _message;
    
    protected override void InitializeDialog(MessageBoxShowDialogParams dialogParams)
    {
        AutoClose = false;
        base.InitializeDialog(dialogParams);

        ResourceStrings.LocalizeText(MesageLabelText, "initialize_game.support_dialog.subject");
    }

    protected override void OnButtonClick(EMessageBoxResult result)
    {
        if (result == EMessageBoxResult.MB_OK)
        {
            if (ValidateInput())
            {
                base.OnButtonClick(result);
            }
        }
        else
        {
            Close();
        }
    }

    private bool ValidateInput()
    {
        // Trimming makes whitespace-only input count as empty.
        _message = MessageInputField.text.Trim();

        if (string.IsNullOrEmpty(_message))
        {
            AirMessageScript.ShowErrorNotification("initialize_game.support_dialog.description_empty");

            return false;
        }

        return true;
    }

    public string Message
    {
        get { return _message; }
    }
}
