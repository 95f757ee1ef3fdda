/*
 * Keeps every GameObject that carries this component alive across scene loads. A static list holds
 * the live ones, each added in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;

using UnityEngine;

public class IndestructibleObject : MonoBehaviour
{
    private static readonly IList<GameObject> _indestructibleObjects = new List<GameObject>();
    public static IList<GameObject> IndestructibleObjects { get {return _indestructibleObjects; } }

    protected void Awake()
    {
        _indestructibleObjects.Add(gameObject);
        DontDestroyOnLoad(gameObject);
    }
    
    protected void OnDestroy()
    {
        _indestructibleObjects.Remove(gameObject);
    }
}
