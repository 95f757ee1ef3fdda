/*
 * Drives one icon cell: the root background image, the rarity frame, the icon sprite, an optional
 * counter text, and an optional button whose clicks are raised again as ButtonClickEvent carrying
 * Id. Selection adds an instantiated animation and forces the frame to a fixed color for as long
 * as it lasts. During that time, frame color changes are stored instead of shown, and
 * ClearSelection restores them. Thing images load through a SingleImageLoader that is replaced on
 * each load and disposed on Clear and OnDestroy. Clear returns the cell to a blank,
 * non-interactive state so it can be reused.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class InteractiveIcon : MonoBehaviour
{
    [SerializeField] protected Image FrameImage;
    [SerializeField] protected Image IconImage;
    [SerializeField] protected Button Button;
    [SerializeField] protected Text CounterText;
    [SerializeField] protected GameObject SelectionAnimationPrefab;
    /// <summary>
    /// Sets the button's state in Awake; SetInteractable changes it later.
    /// </summary>
    [SerializeField] protected bool Interactable = true;

    //Selection Color
    private static readonly Color SelectionFrameColor = new Color32(255, 185, 0, 255);

    //ImageSize
    private static readonly Vector2 ReferenceImageSize = new Vector2(66, 66);

    /// <summary>
    /// Lazily filled cache for the Image on this object, read through RootImage.
    /// </summary>
    private Image _rootImage1;

    /// <summary>
    /// Non-null exactly while a selection is shown; SetFrameColor and ClearSelection branch on it.
    /// </summary>
    private Transform _selectionTransform;
    /// <summary>
    /// Frame state saved by SetSelection so ClearSelection can put it back.
    /// </summary>
    private bool _frameEnabled;
    private Color _frameColor;

    private SingleImageLoader _singleImageLoader;

    public int Id { get; set; }

    public event Action<int> ButtonClickEvent;

    private Image RootImage
    {
        get { return _rootImage1 ?? (_rootImage1 = GetComponent<Image>()); }
    }

    public void Awake()
    {
        if (Button != null)
        {
            // Button.enabled follows the serialized flag. The click listener is added once here,
            // and RemoveAllListeners does not remove it.
            Button.enabled = Interactable;
            Button.onClick.AddListener(OnButtonClick);
        }
    }

    public void SetIconColor(Color color)
    {
        IconImage.color = color;
    }

    public void SetBackground(Color color)
    {
        RootImage.color = color;
    }

    /// <summary>
    /// The int is cast to byte, so only 0 to 255 keep their value; in C#'s default unchecked
    /// context 256 becomes 0 and 300 becomes 44.
    /// </summary>
    public void SetBackgroundAlpha(int alpha)
    {
        var c = (Color32) RootImage.color;
        c.a = (byte) alpha;
        RootImage.color = c;
    }

    public void SetBackgroundSprite(Sprite sprite)
    {
        RootImage.sprite = sprite;
    }

    public void SetFrameImage(Sprite sprite)
    {
        FrameImage.sprite = sprite;
    }

    /// <summary>
    /// While a selection is active, the color is only remembered and gets applied when the
    /// selection is cleared; otherwise it is applied at once and the frame is switched on.
    /// </summary>
    public void SetFrameColor(Color color)
    {
        if (_selectionTransform == null)
        {
            FrameImage.color = color;
            FrameImage.enabled = true;
        }
        else
        {
            _frameColor = color;
        }
    }

    public void SetFrameColor(EThingRarity rarity)
    {
        Color color = ThingsHelper.GetFrameColorByRarity(rarity);
        SetFrameColor(color);
    }

    /// <summary>
    /// The flag decides Button.enabled; with no Button, only the stored flag changes.
    /// </summary>
    public void SetInteractable(bool value)
    {
        Interactable = value;
        if (Button != null)
        {
            Button.interactable = true;
            Button.enabled = value;
        }
    }

    public void SetIcon(Sprite icon)
    {
        IconImage.sprite = icon;
        IconImage.enabled = true;
    }

    /// <summary>
    /// The counter shows for any negative value, for any value above 1, and for 1 when forceShow is
    /// set; 0, null and a plain 1 hide it. For example, SetCounter(1) hides it, SetCounter(1, true)
    /// shows 1, and SetCounter(-3) shows -3.
    /// </summary>
    public void SetCounter(int? value, bool forceShow = false)
    {
        if (value.HasValue)
        {
            var counter = value.Value;
            if (CounterText != null && (counter < 0 || counter > 1 || counter > 0 && forceShow))
            {
                CounterText.gameObject.SetActive(true);
                CounterText.text = counter.ToString();
                // The return skips the hiding step below.
                return;
            }
        }

        if (CounterText != null)
        {
            CounterText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Null or empty text hides the counter instead of showing empty text.
    /// </summary>
    public void SetCounterAsText(string value)
    {
        if (value != null && CounterText != null && !string.IsNullOrEmpty(value))
        {
            CounterText.gameObject.SetActive(true);
            CounterText.text = value;
        }
        else
        {
            if (CounterText != null)
            {
                CounterText.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Drops only ButtonClickEvent subscribers; the Button listener added in Awake stays, so clicks
    /// still reach OnButtonClick, which then has no handler to call.
    /// </summary>
    public void RemoveAllListeners()
    {
        ButtonClickEvent = null;
    }

    /// <summary>
    /// Resets Id, tint, frame, interactivity, icon sprite and size, and the counter, then disposes
    /// any image loader; an active selection is left in place.
    /// </summary>
    public void Clear()
    {
        Id = default(int);
        RootImage.color = Color.white;
        FrameImage.enabled = false;
        SetInteractable(false);
        IconImage.sprite = null;
        IconImage.rectTransform.sizeDelta = ReferenceImageSize;
        IconImage.enabled = false;
        if (CounterText != null)
            CounterText.gameObject.SetActive(false);

        if (_singleImageLoader != null)
            _singleImageLoader.Dispose();
    }

    protected virtual void OnButtonClick()
    {
        // Copying the delegate first means a subscriber removed between the check and the call
        // cannot cause a null invocation.
        var handler = ButtonClickEvent;
        if (handler != null) handler(Id);
    }

    public Button GetButton()
    {
        return Button;
    }

    /// <summary>
    /// Does nothing if already selected, so repeated calls never stack animations or overwrite the
    /// saved frame state.
    /// </summary>
    public void SetSelection()
    {
        if (_selectionTransform == null)
        {
            _selectionTransform = Instantiate(SelectionAnimationPrefab).GetComponent<Transform>();
            _selectionTransform.SetParent(transform, false);

            _frameEnabled = FrameImage.enabled;
            if (_frameEnabled)
                _frameColor = FrameImage.color;

            FrameImage.color = SelectionFrameColor;
            FrameImage.enabled = true;
        }
    }

    public void ClearSelection()
    {
        if (_selectionTransform != null)
        {
            Destroy(_selectionTransform.gameObject);

            // _selectionTransform is reset at once, so a new selection can be made in the same
            // frame.
            _selectionTransform = null;
            FrameImage.enabled = _frameEnabled;

            if (_frameEnabled)
                FrameImage.color = _frameColor;
        }
    }

    /// <summary>
    /// Disposes the previous loader before a new one is bound to IconImage; in between, the icon is
    /// hidden and reset to the reference size.
    /// </summary>
    private void RecreateImageLoader()
    {
        if (_singleImageLoader != null)
            _singleImageLoader.Dispose();
        IconImage.sprite = null;
        IconImage.rectTransform.sizeDelta = ReferenceImageSize;
        IconImage.enabled = false;
        _singleImageLoader = new SingleImageLoader(IconImage);
    }

    public void LoadThingImage(string spriteName, EThingSubType? thingSubType, int? level, Action afterSuccessLoaded = null)
    {
        RecreateImageLoader();
        _singleImageLoader.LoadThingImage(spriteName, afterSuccessLoaded);
    }
    
    public void DisplayThing(IGeneralThingInfoDescription thingDescription, int canUse, Action afterSuccessLoaded = null)
    {
        DisplayThing(thingDescription.Image, thingDescription.ThingSubType, thingDescription.Rarity, thingDescription.Level, canUse, afterSuccessLoaded);
    }

    /// <summary>
    /// The frame follows rarity, the background is red when canUse is non-zero and white when it is
    /// 0, and then the image load starts.
    /// </summary>
    public void DisplayThing(string image, EThingSubType thingSubType, EThingRarity rarity, int? level, int canUse, Action afterSuccessLoaded = null)
    {
        SetFrameColor(rarity);

        SetBackground(canUse != 0 ? Color.red : Color.white);

        LoadThingImage(image, thingSubType, level, afterSuccessLoaded);
    }

    public void OnDestroy()
    {
        if (_singleImageLoader != null)
            _singleImageLoader.Dispose();
    }
}
