using UnityEngine;

/// <summary>
/// Typed access to the PlayerPrefs keys of the updater and the chat window.
/// </summary>
public static class PlayerPrefsUtils
{
    private const string EXPANSION_FILE_VERSION_KEY = "expansionFileVersion";
    private const string LAST_OPENED_CHAT_TAB_KEY = "lastOpenedChatTab";

    public static string GetExpansionFileVersion()
    {
        return PlayerPrefs.GetString(EXPANSION_FILE_VERSION_KEY);
    }

    public static void SaveExpansionFileVersion(string version)
    {
        PlayerPrefs.SetString(EXPANSION_FILE_VERSION_KEY, version);
    }

    /// <summary>
    /// 0 when no tab was saved.
    /// </summary>
    public static int GetLastOpenedChatTab()
    {
        return PlayerPrefs.GetInt(LAST_OPENED_CHAT_TAB_KEY, 0);
    }

    public static void SaveLastOpenedChatTab(int tab)
    {
        PlayerPrefs.SetInt(LAST_OPENED_CHAT_TAB_KEY, tab);
    }
}
