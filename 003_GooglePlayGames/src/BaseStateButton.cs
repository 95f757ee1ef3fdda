/*
 * A toggle button that swaps between normal, active and disabled sprites and records itself in a
 * StateButtonGroup while open. Opening first closes the button already recorded in its group, so a
 * group holds one open button at a time. Buttons with no assigned group share one static default
 * group. Clicks call OpenMenu or CloseMenu depending on Activated. Closing clears the group's
 * record when it points to this button and raises OnBaseStateButtonClose. The click listener is
 * attached in Start, so clicks do nothing until Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public delegate void OnBaseStateButtonClose(BaseStateButton button);

public abstract class BaseStateButton : MonoBehaviour
{
    private static readonly StateButtonGroup DefaultGroup = new StateButtonGroup();
    private bool _disableChanging;
    private StateButtonGroup _group;

    public Sprite NormalSprite;
    public Sprite ActiveSprite;
    public Sprite DisableSprite;

    [SerializeField] protected Button Button;

    [SerializeField] protected Image ButtonImage;

    protected BaseStateButton()
    {
    }

    public bool Activated { get; private set; }

    public bool Disabled { get; private set; }

    public event OnBaseStateButtonClose OnBaseStateButtonClose;

    public virtual void Start()
    {
        Button.onClick.AddListener(OnClickHandler);

        RefreshImages();
    }

    protected virtual void RefreshImages()
    {
        if ( ! Disabled)
        {
            ButtonImage.sprite = Activated
                                     ? ActiveSprite
                                     : NormalSprite;
        }
        else
        {
            ButtonImage.sprite = DisableSprite;
        }
    }

    public virtual void OpenMenu()
    {
        // Closes the previously open button first, which also raises that button's close event
        // before this one is recorded.
        CloseButtonGroup();

        Activated = true;

        // Skipped during Disable and Enable, which refresh the sprite themselves once the Disabled
        // flag is final.
        if ( !_disableChanging)
        {
            RefreshImages();
        }
        Group.CurrentOpenedButton = this;
    }

    public virtual void CloseMenu()
    {
        Activated = false;

        if ( !_disableChanging)
        {
            RefreshImages();
        }

        // Clears the group only if this button is recorded as open there.
        if (Group.CurrentOpenedButton == this)
        {
            Group.Clear();
        }

        if (OnBaseStateButtonClose != null)
        {
            OnBaseStateButtonClose(this);
        }
    }

    public virtual void Disable()
    {
        // Keeps the nested CloseMenu from refreshing the sprite to Normal before Disabled is set.
        // The finally block resets the flag even if a close handler throws.
        _disableChanging = true;
        try 
        {
            CloseMenu();
            Disabled = true;
            Button.interactable = false;
            RefreshImages();
        }
        finally
        {
            _disableChanging = false;
        }
    }

    public virtual void Enable()
    {
        _disableChanging = true;
        try
        {
            Disabled = false;
            Button.interactable = true;
            RefreshImages();
        }
        finally
        {
            _disableChanging = false;
        }
    }

    private void OnClickHandler()
    {
        if (Disabled)
        {
            return;
        }

        if ( !Activated)
        {
            OpenMenu();
        }
        else
        {
            CloseMenu();
        }
    }

    public StateButtonGroup Group
    {
        // Unassigned buttons fall back to the static group shared by every such button.
        get { return _group ?? (DefaultGroup); }
        set { _group = value; }
    }

    public void CloseButtonGroup()
    {
        if (Group.CurrentOpenedButton != null)
        {
            Group.CurrentOpenedButton.CloseMenu();
        }
    }

    public static void CloseDefaultButtonGroup()
    {
        if (DefaultGroup.CurrentOpenedButton != null)
        {
            DefaultGroup.CurrentOpenedButton.CloseMenu();
        }
    }

    /// <summary>
    /// Half the image height serves as the button radius when sub-buttons are sized and spaced
    /// around it.
    /// </summary>
    public float GetImageRadius()
    {
        return ButtonImage.rectTransform.rect.height / 2;
    }
}
