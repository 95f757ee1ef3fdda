/*
 * Shows whether an account is attached to a setup-dialog button. When attached, the button stops
 * responding to clicks, its background sprite changes and its label is localized. Awake caches the
 * Image on this GameObject, so SetButtonState should run only after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetupDialogButton : MonoBehaviour
{
    [SerializeField]
    protected Text     ButtonText;

    [SerializeField]
    protected Button   Button;

    [SerializeField]
    protected Sprite   AttachedSprite;
    [SerializeField]
    protected Sprite   DetachedSprite;
    private   Image    _buttonImage;

    [SerializeField]
    protected Image Icon;

    /// <summary>
    /// Forwards to the inner Button's click event, so callers can add listeners without reaching
    /// the Button directly.
    /// </summary>
    public Button.ButtonClickedEvent onClick
    {
        get
        {
            return Button.onClick;
        }
        set
        {
            Button.onClick = value;
        }

    }
    protected void Awake()
    {
        _buttonImage = GetComponent<Image>();
    }

    public void SetButtonState(bool attached)
    {
        Button.interactable = !attached;

        // Logs the GameObject's name when Awake found no Image component.
        if (_buttonImage == null )
                Debug.LogWarning(gameObject.name);

        _buttonImage.sprite = attached ? AttachedSprite : DetachedSprite;

        ResourceStrings.LocalizeText(ButtonText, attached ? "initialize_game.setup_dialog.buttons.account_attached" : "initialize_game.setup_dialog.buttons.account_detached");
    }

    public void SetIcon(Sprite iconSprite)
    {
        Icon.sprite = iconSprite;
    }
}
