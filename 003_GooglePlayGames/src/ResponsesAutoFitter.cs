/*
 * Sizes a scroll area to its content. Whenever this content rect changes size, a coroutine waits
 * for the end of the frame and then sets the scroll LayoutElement's preferred height to the
 * content height. The height is capped so that the dialog fits within 70% of the screen height,
 * and the vertical scrollbar is shown only when the cap applies. After another frame it scrolls
 * the view to position 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ResponsesAutoFitter : UIBehaviour
{
    [SerializeField]
    public RectTransform DialogTransform;

    [SerializeField]
    protected LayoutElement ScrollLayoutElement;

    [SerializeField]
    private RectTransform ScrollTransform;

    private RectTransform ContentTransform;

    protected override void Awake()
    {
        ContentTransform = (RectTransform)transform;
        // Overwrites any serialized ScrollTransform with the LayoutElement's own transform.
        ScrollTransform = (RectTransform)ScrollLayoutElement.transform;
    }

    protected override void OnRectTransformDimensionsChange()
    {
        Recalculate();
    }

    public void Recalculate()
    {
        // Coroutines cannot start on an inactive behaviour, so size changes while inactive are
        // skipped until Recalculate runs again.
        if (IsActive())
        {
            StartCoroutine(ChangePreferedSize());
        }
    }

    IEnumerator ChangePreferedSize()
    {
        //Prevents widget from miscalculation in first frame
        yield return new WaitForEndOfFrame();

        // When the content has shrunk below the current preferred height, the scroll area shrinks
        // to match and the scrollbar state is left unchanged.
        if (ScrollLayoutElement.preferredHeight > ContentTransform.sizeDelta.y
            && ContentTransform.sizeDelta.y > 0)
        {
            ScrollLayoutElement.preferredHeight = ContentTransform.sizeDelta.y;
        }
        else
        {
            var topScreenBound = Screen.height;
            // Example: Screen.height 1000 gives 700. A dialog 500 tall with a 200-tall scroll
            // leaves 300 for the rest, so 400 is free. Content of 350 gets 350 with no scrollbar,
            // while content of 600 gets 400 with the scrollbar shown.
            var recommendedBottomScreenBoundHeight = topScreenBound - (int)(topScreenBound * 0.3f);

            var heightWithoutScroll = (int)(DialogTransform.sizeDelta.y - ScrollTransform.sizeDelta.y);
            var freeSpaceForScroll = recommendedBottomScreenBoundHeight - heightWithoutScroll;

            if (ContentTransform.sizeDelta.y < freeSpaceForScroll)
            {
                ScrollLayoutElement.preferredHeight = ContentTransform.sizeDelta.y;
                ScrollTransform.gameObject.GetComponent<ScrollRect>().verticalScrollbar.gameObject.SetActive(false);
            }
            else
            {
                ScrollLayoutElement.preferredHeight = freeSpaceForScroll;
                ScrollTransform.gameObject.GetComponent<ScrollRect>().verticalScrollbar.gameObject.SetActive(true);
            }
        }

        // Waits another frame so the new preferred height is laid out before the scroll position
        // is set.
        yield return new WaitForEndOfFrame();

        //Explicitly scrolls to 0 position to avoid scrollBar malfunction on long forwardText
        ScrollTransform.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 0;
    }
}
