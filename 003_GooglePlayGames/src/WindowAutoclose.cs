/*
 * Destroys its GameObject when a touch begins outside its RectTransform; Update checks only the
 * first touch, and CloseWindow can be overridden.
 */
using UnityEngine;

public class WindowAutoclose : MonoBehaviour
{
    private void Click()
    {
        // A null camera tests the rectangle in screen space, as for an overlay canvas.
        if (!RectTransformUtility.RectangleContainsScreenPoint((RectTransform)transform, Input.mousePosition, null))
        {
            CloseWindow();
        }
    }

    protected virtual void CloseWindow()
    {
        Destroy(gameObject);
    }
    void Start()
    {

    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                Click();
            }
        }
    }
}
