/*
 * Keeps the most recently started instance in a static field and looks up its inspector prefabs by
 * GameObject name, returning null when none matches; FindPrefab only works after some instance's
 * Start has run.
 */
using DG.Tweening;
using UnityEngine;

public class TargetMagicSelector : MonoBehaviour
{
    [SerializeField]
    protected GameObject[] targetPrefabs;

    private static TargetMagicSelector _instance;

    public void Start ()
    {
        _instance = this;
    }

    public static GameObject FindPrefab(string castName)
    {
        foreach (var gameObject in _instance.targetPrefabs)
        {
            // The match is exact and case-sensitive, and the first matching prefab wins.
            if (gameObject.name == castName)
            {
                return gameObject;
            }
        }
        return null;
    }
}
