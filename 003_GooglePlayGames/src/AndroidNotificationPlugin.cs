/*
 * Schedules and clears Android local notifications through one Java wrapper object, created on
 * first use and cached in a static field for every later call. Title and message arrive as
 * resource keys and are localized before they are passed on together with the application
 * identifier.
 */
using UnityEngine;

public class AndroidNotificationPlugin
{
    private static AndroidJavaObject m_AndroidJavaObject;

    public static void AddNotification(int notificationId, string title, string message, long timeout)
    {
        AndroidJavaObject androidWrapper = GetAndroidWrapper();
        string localizedTitle = ResourceStrings.GetString(title);
        string localizedMessage = ResourceStrings.GetString(message);
        androidWrapper.Call("shedule", notificationId, Application.identifier, localizedTitle, localizedMessage, timeout);
    }

    public static void ClearNotification()
    {
        AndroidJavaObject androidWrapper = GetAndroidWrapper();
        androidWrapper.Call("clearNotification");
    }

    private static AndroidJavaObject GetAndroidWrapper()
    {
        return m_AndroidJavaObject ?? (m_AndroidJavaObject = new AndroidJavaObject("net.lordevel.android.localnotificationplugin.Unity3DLocalNotification"));
    }
}
