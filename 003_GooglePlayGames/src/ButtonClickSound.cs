using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonClickSound : BaseSound, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, ISubmitHandler
{
    private AudioClip _clip;
    private Button _button;
    private bool _buttonWasInteractable;

    public override void Start()
    {
        base.Start();
        _clip = VisualPrefabsHolder.Instance.ButtonClickSound;
        _button = GetComponent<Button>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_button != null)
        {
            // Read at press time; the click check below uses this value, not the state at click
            // time.
            _buttonWasInteractable = _button.interactable;
        }
        else
        {
            // Without a Button, every click plays the sound.
            _buttonWasInteractable = true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public virtual void OnPointerClick(PointerEventData eventData)
    {
        // on click event after button disabled not called in Unity3d.
        // when in pointer down event handler button was disabled, but this event handler (pointer click) still called
        if (_button != null)
        {
            if (!_buttonWasInteractable || !_button.enabled)
            {
                return;
            }
        }

        PlaySound(_clip);
    }

    public void OnSubmit(BaseEventData eventData)
    {
        // Submit has no pointer data; neither handler reads its argument, so null is passed.
        OnPointerDown(null);
        OnPointerClick(null);
    }
}
