/*
 * Fills a modal message box from its parameters: a localized caption and message, an optional icon
 * and an OK button. Each button press goes through OnButtonClick, which first passes the result to
 * the subscribed handler and then closes the dialog unless AutoClose was turned off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BaseMessageBox<TParams> : BaseModalDialog<TParams> where TParams : MessageBoxShowDialogParams
{
    [SerializeField]
    protected Text CaptionText;

    [SerializeField]
    protected Button MbOkButton;

    [SerializeField]
    protected Text ContentText;

    [SerializeField]
    protected Image MessageImage;

    /// <summary>
    /// Need close when user clicked on the button
    /// </summary>
    private bool _autoClose = true;

    /// <summary>
    /// When false, the icon set in the prefab is kept instead of the one from the parameters; it
    /// only has an effect if set before InitializeDialog runs.
    /// </summary>
    private bool _needChangeImage = true;

    public event ButtonPressedHandler PressedHandler;

    protected bool AutoClose
    {
        get { return _autoClose; }
        set { _autoClose = value; }
    }

    protected bool NeedChangeImage
    {
        get { return _needChangeImage; }
        set { _needChangeImage = value; }
    }

    protected virtual void OnButtonClick(EMessageBoxResult result)
    {
        if (PressedHandler != null)
        {
            PressedHandler(result);
        }

        // The handler is called before closing; with AutoClose false the dialog stays open after
        // the handler returns.
        if (_autoClose)
        {
            Close();
        }
    }

    private void OnConfirmButtonClick()
    {
        OnButtonClick(EMessageBoxResult.MB_OK);
    }

    protected override void InitializeDialog(TParams dialogParams)
    {
        MbOkButton.onClick.AddListener(OnConfirmButtonClick);

        ResourceStrings.LocalizeText(CaptionText, dialogParams.Caption, dialogParams.MessageArgs);

        if (dialogParams.Handler != null)
        {
            PressedHandler += dialogParams.Handler;
        }

        if (dialogParams.Message != null && ContentText != null)
        {
            ContentText.GetComponent<Text>().text = ResourceStrings.GetString(dialogParams.Message, dialogParams.MessageArgs);
        }

        if (_needChangeImage && MessageImage != null)
        {
            MessageImage.sprite = dialogParams.Icon;
        }

        // Hides the image whenever no sprite ends up set, for example when the parameters were
        // built with needIcon false and so carry a null icon.
        if(MessageImage != null && MessageImage.sprite == null)
        {
            MessageImage.gameObject.SetActive(false);
        }
    }

    public void AddToContent(Transform transformToAdd)
    {
        Transform textTransform = ContentText.transform.parent;

        // Passing false keeps the object's local layout values; the next line moves it after all
        // existing children of the content text's parent.
        transformToAdd.SetParent(textTransform, false);

        transformToAdd.SetAsLastSibling();
    }
}
