/*
 * Turns pointer input on this object into either a tap or a long tap. Pointer down records the
 * position and time; LateUpdate then fires LongTapEvent once when the pointer has been held 0.5 s
 * within 1 cm of where it went down. A later click raises NotifyEvent with the button sound only
 * if no long tap fired and the pointer ended within 1 cm of the start.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ColliderNotifyObject : BaseSound, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public readonly UnityEvent NotifyEvent = new UnityEvent();
    public readonly UnityEvent LongTapEvent = new UnityEvent();

    private Vector3 _startPosition;
    private float _startTime;
    protected AudioClip Clip;

    private bool _longTapTriggered;

    public override void Start()
    {
        base.Start();
        Clip = VisualPrefabsHolder.Instance.ButtonClickSound;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        _startPosition = eventData.position;
        _startTime = Time.time;
        _longTapTriggered = false;
        pointerDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pointerDown = false;
    }

    /// <summary>
    /// Compares each axis separately in centimetres, so a 0.8 cm shift on both axes counts as the
    /// same spot here, while PointerMoved measures the 1.13 cm straight-line distance and reports
    /// movement.
    /// </summary>
    private bool IsEquals(Vector2 p1, Vector2 p2)
    {
        float diffX = Mathf.Abs(p1.x - p2.x) / TouchKit.instance.ScreenPixelsPerCm;
        float diffY = Mathf.Abs(p1.y - p2.y) / TouchKit.instance.ScreenPixelsPerCm;
        if (diffX > 1f || diffY > 1f)
        {
            return false;
        }

        return true;
    }

    private bool PointerMoved()
    {
        Vector3 mousePositionMoveDiff = Input.mousePosition - _startPosition;
        float mousePositionMoveDistance = mousePositionMoveDiff.magnitude / TouchKit.instance.ScreenPixelsPerCm;
        return mousePositionMoveDistance > 1f;
    }

    private bool pointerDown;
    protected void LateUpdate()
    {
        if (!_longTapTriggered && pointerDown)
        {
            // Checked every frame while held; e.g. 0.6 s in and within 1 cm fires once, then
            // _longTapTriggered blocks repeats until the next press.
            if (Time.time - _startTime >= 0.5f)
            {
                if (IsEquals(_startPosition, new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
                {
                    _longTapTriggered = true;

                    if (LongTapEvent != null)
                    {
                        LongTapEvent.Invoke();
                    }
                }
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (_longTapTriggered || PointerMoved())
        {
            return;
        }

        if (NotifyEvent != null)
        {
            NotifyEvent.Invoke();
            PlaySound(Clip);
        }
    }
}
