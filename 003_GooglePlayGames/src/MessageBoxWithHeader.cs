/*
 * A message box that also sets a header image from the parameters' icon. It shows an optional
 * closing line, or hides that text when no key is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxWithHeader : BaseMessageBox<MessageBoxWithHeaderShowDialogParams>
{
    [SerializeField]
    protected Image CaptionImage;

    [SerializeField]
    protected Text FinalizeText;

    protected override void InitializeDialog(MessageBoxWithHeaderShowDialogParams dialogParams)
    {
        base.InitializeDialog(dialogParams);

        // This is the same Icon the base uses for MessageImage, so a null header sprite becomes
        // the default message-box icon.
        CaptionImage.sprite = dialogParams.Icon;

        if (dialogParams.FinalizeText != null)
        {
            ResourceStrings.LocalizeText(FinalizeText, dialogParams.FinalizeText);
        }
        else
        {
            FinalizeText.gameObject.SetActive(false);
        }
    }
}
