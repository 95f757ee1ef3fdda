/*
 * Pairs up and down buttons with a vertical ScrollRect. Each click moves the normalized position
 * by SCROLL_STEP and keeps it between 0 and 1, and scroll changes hide the graphic of the button
 * that would move past an end.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollButtonsHandler : MonoBehaviour
{
    public const float SCROLL_STEP = 0.1f;

    [SerializeField] protected Button UpScrollButton;
    [SerializeField] protected Button DownScrollButton;
    [SerializeField] protected ScrollRect scrollRect;

    private void Start()
    {
        scrollRect.onValueChanged.AddListener(OnScrollChanged);
        UpScrollButton.onClick.AddListener(OnUpScrollButtonClick);
        DownScrollButton.onClick.AddListener(OnDownScrollButtonClick);
        // In normalized terms 1 is the top, so the view starts scrolled to the top.
        scrollRect.verticalNormalizedPosition = 1;
    }

    private void OnScrollChanged(Vector2 position)
    {
        // Approximately is used because the float position may not land exactly on 0 or 1.
        UpScrollButton.targetGraphic.enabled = !Mathf.Approximately(position.y, 1);
        DownScrollButton.targetGraphic.enabled = !Mathf.Approximately(position.y, 0);
    }

    private void OnUpScrollButtonClick()
    {
        float newPosition = scrollRect.verticalNormalizedPosition + SCROLL_STEP;

        if (newPosition > 1)
        {
            newPosition = 1;
        }

        scrollRect.verticalNormalizedPosition = newPosition;
    }

    private void OnDownScrollButtonClick()
    {
        float newPosition = scrollRect.verticalNormalizedPosition - SCROLL_STEP;
        
        if (newPosition < 0)
        {
            newPosition = 0;
        }

        scrollRect.verticalNormalizedPosition = newPosition;
    }
}
