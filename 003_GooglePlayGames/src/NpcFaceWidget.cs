/*
 * Grid item renderer for one NPC face. Setting Data shows or hides the widget, loads the avatar,
 * quest-status icon and background, and starts a blink loop when the wrapper reports NeedBlinked.
 * The coroutine and an animation-event callback hand off through _blinkAnimationFinished: the
 * coroutine shows the blink animator after a two-second pause, and the animation event hides it
 * again and calls the wrapper's Blink.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NpcFaceWidget : ItemRenderer<NpcFaceMessageWrapper>
{
    [SerializeField] protected Image avatarImage = null;
    [SerializeField] protected Image statusImage = null;
    [SerializeField] protected Image BackgroundImage = null;

    [SerializeField] protected Animator BlinkedFaceAnimator = null;
    [SerializeField] protected Animator StatusAnimator = null;

    [SerializeField] protected AnimationEventCallback AnimationEventCallback;

    private NpcFaceMessageWrapper _data;
    /// <summary>
    /// True while no blink animation is playing; the coroutine waits on it before starting the next
    /// blink.
    /// </summary>
    private bool _blinkAnimationFinished = true;
    /// <summary>
    /// Stops OnEnable and the Data setter from restarting the blink loop twice for the same data.
    /// It is cleared on disable and whenever new Data arrives.
    /// </summary>
    private bool _blinkRefreshed = false;
    
    protected void OnEnable()
    {
        RefreshBlinkAnimation();
    }

    protected void OnDisable()
    {
        _blinkRefreshed = false;
    }

    public override NpcFaceMessageWrapper Data
    {
        get
        {
            return _data;
        }
        set
        {
            // Activation happens before _data is replaced, so an OnEnable fired here sees the old
            // data. The flag reset below makes the refresh for the new data still run.
            gameObject.SetActive(value != null);
            _data = value;
            _blinkRefreshed = false;

            if (value != null)
            {
                EQuestStatus status = (EQuestStatus)value.FaceMessage.Status;

                avatarImage.sprite = AtlasUtils.GetNpcAvatar(value.FaceMessage.Image);
                statusImage.sprite = AtlasUtils.GetQuestStatusIcon(status);
                BackgroundImage.sprite = AtlasUtils.GetQuestNpcFaceBackground();

                // The status animation plays only for QUEST_NOT_FOUND.
                StatusAnimator.enabled = status == EQuestStatus.QUEST_NOT_FOUND;

                RefreshBlinkAnimation();
            }
        }
    }
    
    private void RefreshBlinkAnimation()
    {
        if (_data != null && !_blinkRefreshed)
        {
            StopAllCoroutines();
            BlinkedFaceAnimator.gameObject.SetActive(false);
            _blinkAnimationFinished = true;

            if (_data.NeedBlinked)
            {
                StartCoroutine(Blink());
            }
        }

        _blinkRefreshed = true;
    }

    protected void Awake()
    {
        GetComponent<Button>().onClick.AddListener(FireItemClick);

        AnimationEventCallback.OnAnimationEvent += delegate (AnimationEvent animationEvent)
        {
            BlinkedFaceAnimator.gameObject.SetActive(false);
            _blinkAnimationFinished = true;
            _data.Blink();
        };
    }

    private IEnumerator Blink()
    {
        while (_data.NeedBlinked)
        {
            yield return new WaitUntil(() => _blinkAnimationFinished);

            if (_data.NeedBlinked)
            {
                yield return new WaitForSeconds(2.0f);
                if (_data.NeedBlinked)
                {
                    _blinkAnimationFinished = false;
                    BlinkedFaceAnimator.gameObject.SetActive(true);
                }
            }
        }
    }
}
