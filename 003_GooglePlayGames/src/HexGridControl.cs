/*
 * Turns pointer clicks into either a character click or a hex click. The press position is stored
 * on pointer down, and a click is ignored when the pointer has since moved more than half a
 * centimetre. Otherwise a ray from gridCamera is cast: hits on this object's direct children take
 * priority as characters, and only then is a hit on this object converted to a hex coordinate.
 */
using System;
using UnityEngine.EventSystems;

public class HexGridControl : UnityEngine.MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public UnityEngine.Camera gridCamera;

    public event Action<OffsetCoord> HexClickEvent;

    public event Action<UnityEngine.GameObject> CharacterClickEvent;

    private UnityEngine.Vector3 clickPosition;

    private void FireCharacterClickEvent(UnityEngine.GameObject go)
    {
        if (CharacterClickEvent != null)
        {
            CharacterClickEvent(go);
        }
    }

    private void FireClickEvent(OffsetCoord coord)
    {
        if (HexClickEvent != null)
        {
            HexClickEvent(coord);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Screen-pixel press position used by PointerMoved.
        clickPosition = UnityEngine.Input.mousePosition;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    private bool PointerMoved()
    {
        UnityEngine.Vector3 pointerPositionDelta = UnityEngine.Input.mousePosition - clickPosition;

        float magnitude = pointerPositionDelta.magnitude;
        // Converts pixels to centimetres; for example, 100 px at 40 px/cm is 2.5 cm, so the click
        // counts as a drag and is dropped.
        float distanceInCm = magnitude / TouchKit.instance.ScreenPixelsPerCm;

        return distanceInCm > .5f;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(PointerMoved())
        {
            return;
        }

        BaseStateButton.CloseDefaultButtonGroup();

        UnityEngine.Ray ray = gridCamera.ScreenPointToRay(UnityEngine.Input.mousePosition);

        var hits = UnityEngine.Physics.RaycastAll(ray, 1000f);
        // Characters are found first, so they win even when the grid hit comes earlier in the
        // array.
        foreach (var hit in hits)
        {
            var hitGo = hit.transform.gameObject;
            if (hitGo.transform.parent != null && hitGo.transform.parent.gameObject == gameObject)
            {
                FireCharacterClickEvent(hitGo);
                return;
            }
        }
        
        foreach(var hit in hits)
        {
            var hitGo = hit.transform.gameObject;
            if (hitGo == gameObject)
            {
                // pixelToOffset takes a point in this object's local space.
                var point = transform.InverseTransformPoint(hit.point);
                var offsetCoord = HexUtils.pixelToOffset(point);

                FireClickEvent(offsetCoord);
                break;
            }
        }
    }
}
