/*
 * Keeps a static reference to the most recently awakened location view so other code can reach its
 * main canvas and left bottom menu without holding a reference. Awake records the instance and
 * clears the destroyed flag, and OnDestroy sets the flag only when the object being destroyed is
 * still the recorded one. Each static helper goes through GetInstance and does nothing when it
 * returns null, so calls made while no location view is alive are ignored.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System.Collections.Generic;

public class BaseLocationView : MonoBehaviour
{
	
	#region Static

	public static void DisableMainCanvas()
	{
        var instance = GetInstance();

        if(instance != null)
            instance.InternalDisableMainCanvas();
	}
	
	public static void EnableMainCanvas()
	{
        var instance = GetInstance();

        if(instance != null)
            instance.InternalEnableMainCanvas();
    }
	
	public static void SetMainCanvasAsParent(Transform item)
	{
        var instance = GetInstance();

        if(instance != null)
            instance.InternalSetMainCanvasAsParent(item);
	}
	
	public static void HideLeftMenu()
	{
        var instance = GetInstance();

        if(instance != null)
            instance.InternalHideLeftMenu();
	}
	
	public static void ShowLeftMenu()
	{
        var instance = GetInstance();

        if(instance != null)
            instance.InternalShowLeftMenu();
	}
	
	/// <summary>
	/// Get base location instance	
	/// </summary>
	/// <returns>Null if current location is not instance of BaseLocationScript</returns>
	public static BaseLocationView GetInstance()
	{
        // _destroyed is set only when the current instance is destroyed, so a late OnDestroy from an
        // old scene does not hide a newer instance.
        if (!_destroyed) {
		    if (_instanceGameObject != null && _instance != null) {
		        return _instance;
		    }
		}

        return null;
	}

	/// <summary>
	/// Get base location instance	
	/// </summary>
	/// <returns>Null if scene type not found</returns>
	protected static T GetInstance<T>() where T : BaseLocationView
	{
        // Applies the same checks as GetInstance, then tests the type: if the live view is a
        // different subclass, it logs a warning and returns null instead of throwing.
        if (!_destroyed) {
		    if (_instanceGameObject != null && _instance != null) {

                var instanceAsT = _instance as T;

                if (instanceAsT != null)
                    return instanceAsT;

                Debug.LogWarning("Prevent class cast exception: " + _instance.GetType() + " not is " + typeof(T));
		    }
		}
		
		return null;
	}
	
	public static void ExecuteCoroutine(IEnumerator coroutine)
	{
        var instance = GetInstance();

        // The coroutine runs on the location view, so Unity stops it when that view is destroyed
        // or deactivated.
        if(instance != null)
            instance.StartCoroutine(coroutine);
	}
	
	#endregion
	
	#region Base MonoBehaviour

	/// <summary>
	/// Starts true, so GetInstance returns null until the first view's Awake has run.
	/// </summary>
	private static bool _destroyed = true;
    private static GameObject _instanceGameObject;
	private static BaseLocationView _instance;

    [SerializeField]
    [Header("Base components")]
    public LeftBottomMenuScript LeftBottomMenuScript;

    [SerializeField]
    public Canvas MainCanvas;
    // Mono Behaviour events methods
    
    protected virtual void Awake()
    {
        // A newer view overwrites any earlier one here, so the last Awake wins.
        _instanceGameObject = gameObject;
        _instance = this;
        _destroyed = false;
        
        Unity3DHelper.ModifyCanvasByCurrentPlatform(MainCanvas);
    }
    
    protected void OnDestroy()
    {
        // The static references are left in place; only the flag blocks access to them.
        if (ReferenceEquals(_instance, this))
            _destroyed = true;
    }
	
	#endregion
	
	#region Non-static 
	
	private void InternalDisableMainCanvas()
    {
        if (MainCanvas != null)
        {
            MainCanvas.gameObject.SetActive(false);
        }
    }
    
	private void InternalEnableMainCanvas()
    {
        if (MainCanvas != null)
        {
            MainCanvas.gameObject.SetActive(true);
        }
    }
	
	private void InternalSetMainCanvasAsParent(Transform item)
    {
        if (MainCanvas != null)
        {
            // Passing false for worldPositionStays keeps the item's local position, rotation and
            // scale relative to the canvas rather than its world placement.
            item.SetParent(MainCanvas.transform, false);
        }
    }
	
	private void InternalShowLeftMenu()
    {
        if (LeftBottomMenuScript != null)
            LeftBottomMenuScript.Show();
    }
	
	private void InternalHideLeftMenu()
    {
        if (LeftBottomMenuScript != null)
            LeftBottomMenuScript.Hide();
    }

	#endregion
}
