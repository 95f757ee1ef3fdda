using UnityEngine;

/// <summary>
/// Bootstrap script for debug window.
/// </summary>
public class DebugWindowLoader : MonoBehaviour {
    [SerializeField] protected bool OutputEnabled;

    /// <summary>
    /// Adds the window only when the serialized flag is set and the build is a debug build, so
    /// release builds never get the overlay.
    /// </summary>
    protected void Start() {
        // Do not add component inside constructor because Unity may destroy MonoBehaviour after Instantiate method, but before setting relations to parent
        if (OutputEnabled && Debug.isDebugBuild) {
            gameObject.AddComponent<DebugWindow>();
        }
    }
}
