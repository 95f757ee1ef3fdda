/*
 * Plays a close-then-open animation on a command button whenever its round type or enabled state
 * changes, and swaps its sprites while it is closed. ChangeButtonViewByRoundType, Enable and
 * Disable set _isOpen through OpenButton and CloseButton, which start the Animator only while the
 * object is active. FixedUpdate polls the state of Animator layer 0. When "closed" is reached it
 * refreshes the images and reopens unless Disabled, and when "open" is reached it hides the
 * switcher's children. OnEnable replays the animation that matches _isOpen, so a button that was
 * inactive during a change catches up.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseCommandButton : BaseStateButton
{
    /// <summary>
    /// Set by the first ChangeButtonViewByRoundType, Enable or Disable call; until then OnEnable
    /// starts no animation.
    /// </summary>
    private bool _initialized;
    protected RoundType? Round;
    public string ButtonText;
    private bool _startOpenButton;
    private bool _startCloseButton;
    public Sprite NormalBottomSprite, ActiveBottomSprite, NormalSprite2, ActiveSprite2;

    [SerializeField]
    protected Image BottomImage;
    [SerializeField]
    protected Text BottomText;
    [SerializeField]
    protected Animator ButtonSwitcherAnimator;

    private bool _isOpen;

    protected void OnEnable()
    {
        if (_initialized) {
            if (_isOpen) {
                StartOpenButtonAnimation();
            } else {
                StartCloseButtonAnimation();
            }
        }
    }

    public override void Start()
    {
        BottomText.text = ResourceStrings.GetString(ButtonText).ToUpper();
        base.Start();
    }

    protected void FixedUpdate()
    {
        if (ButtonSwitcherAnimator != null) {
            if (_startCloseButton) {
                // Completion is found by polling the Animator state name each physics step.
                // Clearing the flag makes the handler run once per transition, and the close check
                // comes first.
                if (ButtonSwitcherAnimator.GetCurrentAnimatorStateInfo(0).IsName("closed")) {
                    OnEndCloseButtonAnimatioEvent();
                    _startCloseButton = false;
                }
            } else if (_startOpenButton) {
                if (ButtonSwitcherAnimator.GetCurrentAnimatorStateInfo(0).IsName("open")) {
                    OnEndOpenButtonAnimationEvent();
                    _startOpenButton = false;
                }
            }
        }
    }

    private void StartOpenButtonAnimation()
    {
        _startOpenButton = true;
        if (ButtonSwitcherAnimator != null) {
            ButtonSwitcherAnimator.SetBool("isOpen", true);
        }
    }

    private void OnEndOpenButtonAnimationEvent()
    {
        if (_isOpen) {
            foreach (Transform childTransform in ButtonSwitcherAnimator.transform) {
                childTransform.gameObject.SetActive(false);
            }
        }
    }

    private void StartCloseButtonAnimation()
    {
        _startCloseButton = true;
        if (ButtonSwitcherAnimator != null) {
            foreach (Transform childTransform in ButtonSwitcherAnimator.transform) {
                childTransform.gameObject.SetActive(true);
            }

            ButtonSwitcherAnimator.SetBool("isOpen", false);
        }
    }

    private void OnEndCloseButtonAnimatioEvent()
    {
        // Images are swapped while the button is closed, so a new round's sprites appear as it
        // reopens.
        RefreshImages();
        if (!Disabled) {
            OpenButton();
        }
    }

    protected void OpenButton()
    {
        if (!_isOpen) {
            _isOpen = true;
            // While inactive only _isOpen changes; OnEnable starts the matching animation later.
            if (gameObject.activeInHierarchy) {
                StartOpenButtonAnimation();
            }
        }
    }

    protected void CloseButton()
    {
        if (_isOpen) {
            _isOpen = false;
            if (gameObject.activeInHierarchy) {
                StartCloseButtonAnimation();
            }
        }
    }

    public virtual void ChangeButtonViewByRoundType(RoundType roundType)
    {
        _initialized = true;
        // The first call assigns images and opens directly, with no close. A repeated call with
        // the same round does nothing. A different round closes the button, and the close
        // completion then refreshes the images and reopens it.
        if (Round == null) {
            Round = roundType;
            RefreshImages();
            OpenButton();
        } else if (Round != roundType) {
            Round = roundType;
            CloseButton();
        }
    }

    public override void Enable()
    {
        _initialized = true;
        base.Enable();
        OpenButton();
    }

    public override void Disable()
    {
        _initialized = true;
        base.Disable();
        CloseButton();
    }

    override protected void RefreshImages()
    {
        if (Disabled)
            return;
        BottomImage.enabled = true;
        BottomImage.sprite = Activated ? ActiveBottomSprite : NormalBottomSprite;
        // The second sprite pair is used only outside WALK_ROUND and only when ActiveSprite2 is
        // set. For example, any other round with ActiveSprite2 null falls back to the first pair.
        if (Round == RoundType.WALK_ROUND || ActiveSprite2 == null) {
            ButtonImage.sprite = Activated ? ActiveSprite : NormalSprite;
        } else {
            ButtonImage.sprite = Activated ? ActiveSprite2 : NormalSprite2;
        }
    }
}
