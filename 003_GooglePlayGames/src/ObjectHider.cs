/*
 * Show and hide methods for two assigned objects, for animation events; each call needs its object
 * assigned.
 */
using UnityEngine;

/**
 * Animation reaction on object hide.
 */
public class ObjectHider : MonoBehaviour
{
    public GameObject Object;

    public GameObject Object2;

    public void ShowObject()
    {
        Object.SetActive(true);
    }

    public void HideObject()
    {
        Object.SetActive(false);
    }

    public void ShowObject2()
    {
        Object2.SetActive(true);
    }

    public void HideObject2()
    {
        Object2.SetActive(false);
    }
}
