/*
 * Whenever its rect changes size, scrolls the parent ScrollRect back to its leftmost position,
 * caching the lookup once found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoutingWidgetManager : WidgetManager<ScoutingWidget, object>
{
    private ScrollRect sr;
    
    public void OnRectTransformDimensionsChange()
    {
        if (sr == null)
        {
            sr = gameObject.transform.parent.GetComponent<ScrollRect>();
        }
        if (sr != null && !Mathf.Approximately(sr.horizontalNormalizedPosition, 0))
        {
            sr.horizontalNormalizedPosition = 0;
        }
    }
}
