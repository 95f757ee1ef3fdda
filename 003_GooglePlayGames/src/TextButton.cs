/*
 * Button over a TextWithEvents that only accepts pointer positions inside one of the text's link
 * rectangles, remembering the link hit, and on click runs that link's Execute.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
[AddComponentMenu("UI/TextButton", 10)]
[RequireComponent(
     typeof(RectTransform), 
     typeof(CanvasRenderer), 
     typeof(Image))]
public class TextButton : Button, ICanvasRaycastFilter
{
    private TextWithEvents _targetText;

    protected override void Start()
    {
        _targetText = GetComponentInParent<TextWithEvents>();
        onClick.AddListener(Click);
    }

    private void Click()
    {
        if (_link != null) _link.Execute();
    }

    private BaseChatLink _link;

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        Vector2 localPos;
        // The screen point is mapped into the text's local space and scaled by this button's
        // lossyScale before testing; the first link rectangle containing it wins.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_targetText.rectTransform, sp, eventCamera, out localPos);
        localPos = new Vector2(localPos.x * transform.lossyScale.x, localPos.y * transform.lossyScale.y);
        foreach (var linkRect in _targetText.rects)
        {
            foreach (var rect in linkRect.rects)
            {
                if (rect.Contains(localPos))
                {
                    _link = linkRect.link;
                    return true;
                }
            }
        }
        return false;
    }
}
