/*
 * Lets animation events show, hide or destroy the object this component sits on. Awake caches the
 * object, and destroying clears the cache so later calls do nothing.
 */
using UnityEngine;

public class AnimationEventFunctions : MonoBehaviour
{
    private GameObject _gameObject;
    
    // Use this for initialization
    protected void Awake()
    {
        _gameObject = gameObject;
    }
    
    public void SetActiveCurrentGameObject()
    {
        if(_gameObject != null)
        {
            _gameObject.SetActive(true);
        }
    }
    
    public void SetInActiveCurrentGameObject()
    {
        if(_gameObject != null)
        {
            _gameObject.SetActive(false);
        }
    }
    
    public void DestroyCurrentGameObject()
    {
        if(_gameObject != null)
        {
            Destroy(_gameObject);

            _gameObject = null;
        }
    }
}
