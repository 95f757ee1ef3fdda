using UnityEngine.SceneManagement;

/// <summary>
/// Switches scenes by EUnityScene; each scene is named as its EUnityScene value.
/// </summary>
public static class SceneWorkFlow
{
    public static void LoadScene(EUnityScene scene)
    {
        SceneManager.LoadScene(scene.ToString());
    }

    public static bool IsCurrentScene(EUnityScene scene)
    {
        return SceneManager.GetActiveScene().name == scene.ToString();
    }
}
