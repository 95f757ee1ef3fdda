using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Hierarchy, activation, canvas scaling and version helpers shared by the client.
/// </summary>
public static class Unity3DHelper
{
    /// <summary>
    /// Reference resolution of every canvas, as CanvasFactory sets it.
    /// </summary>
    private static readonly Vector2 REFERENCE_RESOLUTION = new Vector2(1280f, 800f);

    /// <summary>
    /// Null-safe; the object is touched only when its state changes.
    /// </summary>
    public static void SetActive(GameObject gameObject, bool active)
    {
        if (gameObject != null && gameObject.activeSelf != active)
        {
            gameObject.SetActive(active);
        }
    }

    public static void SetActive(Component component, bool active)
    {
        if (component != null)
        {
            SetActive(component.gameObject, active);
        }
    }

    /// <summary>
    /// Depth-first search of the descendants (not the object itself) by name; null when absent.
    /// </summary>
    public static GameObject FindInChild(GameObject gameObject, string name)
    {
        var transform = FindTransformInChild(gameObject, name) ?? gameObject.transform.Find(name);
        return transform != null ? transform.gameObject : null;
    }

    public static Transform FindTransformInChild(GameObject gameObject, string name)
    {
        foreach (Transform child in gameObject.transform)
        {
            if (child.name == name)
            {
                return child;
            }
            var found = FindTransformInChild(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static T InstantiateChild<T>(Transform parent, GameObject prefab) where T : Component
    {
        var instance = Object.Instantiate(prefab);
        instance.transform.SetParent(parent, false);
        return instance.GetComponent<T>();
    }

    /// <summary>
    /// Takes the first component not yet marked in used and marks it; null when all are used.
    /// </summary>
    public static T GetUnusedComponent<T>(IList<T> components, ref bool[] used) where T : class
    {
        for (var i = 0; i < used.Length && i < components.Count; i++)
        {
            if (!used[i])
            {
                used[i] = true;
                return components[i];
            }
        }
        return null;
    }

    public static void RemoveChildren(this Transform transform)
    {
        foreach (Transform child in transform)
        {
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Outermost canvas above the transform, or null.
    /// </summary>
    public static Canvas ResolveRootCanvas(Transform transform)
    {
        var canvases = transform.GetComponentsInParent<Canvas>();
        return canvases.Length > 0 ? canvases[canvases.Length - 1] : null;
    }

    /// <summary>
    /// Gives a scene canvas the scaling of the canvases CanvasFactory creates.
    /// </summary>
    public static void ModifyCanvasByCurrentPlatform(this Canvas canvas)
    {
        if (canvas == null)
        {
            return;
        }
        var canvasScaler = canvas.GetComponent<CanvasScaler>();
        if (canvasScaler != null)
        {
            canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
            canvasScaler.referenceResolution = REFERENCE_RESOLUTION;
        }
    }

    /// <summary>
    /// Scale factor of such a canvas, which matches the width: 1.5 on a 1920 pixel wide screen.
    /// </summary>
    public static float CalculateDefaultScaleFactor()
    {
        return Screen.width / REFERENCE_RESOLUTION.x;
    }

    /// <summary>
    /// True when the mouse or a touch is over a UI element.
    /// </summary>
    public static bool IsOverInterface()
    {
        var eventSystem = EventSystem.current;
        if (eventSystem == null)
        {
            return false;
        }
        if (eventSystem.IsPointerOverGameObject())
        {
            return true;
        }
        for (var i = 0; i < Input.touchCount; i++)
        {
            if (eventSystem.IsPointerOverGameObject(Input.GetTouch(i).fingerId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Name of the toggle that is on inside the child group; the toggles are named by their values.
    /// </summary>
    public static string GetToggleValue(GameObject panel, string groupName)
    {
        var group = FindInChild(panel, groupName);
        if (group != null)
        {
            foreach (var toggle in group.GetComponentsInChildren<Toggle>())
            {
                if (toggle.isOn)
                {
                    return toggle.name;
                }
            }
        }
        return null;
    }

    public static int GetClientVersion()
    {
        return BuildVersionHolder.GetVersion();
    }

    public static string GetClientVersionForDisplay()
    {
        return BuildVersionHolder.GetVersionForPlay();
    }

    public static int GetCurrentPlatform()
    {
#if UNITY_ANDROID
        return (int) EUnity3DPlatformType.ANDROID;
#elif UNITY_IOS
        return (int) EUnity3DPlatformType.IOS;
#elif UNITY_STANDALONE_WIN
        return (int) EUnity3DPlatformType.STANDALONE_WINDOWS;
#else
        return (int) EUnity3DPlatformType.UNKNOWN;
#endif
    }
}
