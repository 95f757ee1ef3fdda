/*
 * Hides its CanvasGroup as soon as the component awakes, then makes it fully opaque one frame
 * after Show is called.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class CanvasGroupVisibilityChanger : MonoBehaviour
{
    private const int ShowSpeed = 7;

    private CanvasGroup _canvasGroup;

    protected void Awake()
    {
        _canvasGroup = GetComponent<CanvasGroup>();

        _canvasGroup.alpha = 0;
    }

    public void Show()
    {
        StartCoroutine(InternalShow());
    }

    private IEnumerator InternalShow()
    {
        yield return null;
        _canvasGroup.alpha = 1;        
    }
}
