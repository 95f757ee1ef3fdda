/*
 * Restricts UI raycast hits to a circle, accepting a point only if its local distance from the
 * pivot is at most half the rect's smaller side.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof (RectTransform))]
public class RoundButton : MonoBehaviour, ICanvasRaycastFilter
{
    private RectTransform _rectTransform;

	public void Awake ()
	{
	}

    public void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
        
    }

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {


        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_rectTransform, sp, eventCamera, out localPoint);
        // Distance is measured from the pivot, so the circle is centred only when the pivot is.
        // For example, a 100x60 rect accepts points within 30 units.
        float distance = Mathf.Sqrt(Mathf.Pow(localPoint.x, 2f) + Mathf.Pow(localPoint.y, 2f));
        var min = Mathf.Min(_rectTransform.rect.width, _rectTransform.rect.height) / 2;
        
        return distance <= min;
    }
}
