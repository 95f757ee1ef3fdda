using UnityEngine;

/// <summary>
/// Keeps a hint at the screen point it was asked for, moved inside the screen, and closes it on the
/// next press.
/// </summary>
public class HintPositioner : MonoBehaviour
{
    /// <summary>
    /// Screen point the hint belongs to; set right after the hint is instantiated.
    /// </summary>
    public Vector3 position;

    protected void LateUpdate()
    {
        var rectTransform = (RectTransform)transform;
        Vector2 size = new Vector2(rectTransform.rect.width * rectTransform.lossyScale.x, rectTransform.rect.height * rectTransform.lossyScale.y);
        Vector2 pivot = rectTransform.pivot;
        float x = Mathf.Clamp(position.x, size.x * pivot.x, Screen.width - size.x * (1 - pivot.x));
        float y = Mathf.Clamp(position.y, size.y * pivot.y, Screen.height - size.y * (1 - pivot.y));
        rectTransform.position = new Vector3(x, y, 0);

        if (Input.GetMouseButtonDown(0))
        {
            Destroy(gameObject);
        }
    }
}
