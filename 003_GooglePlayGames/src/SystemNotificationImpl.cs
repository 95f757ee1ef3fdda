using UnityEngine;

public class SystemNotificationImpl : ISystemNotification
{
    public void ShowLocalNotification(int notificationId, string title, string message, long timeout)
    {
#if UNITY_ANDROID
        AndroidNotificationPlugin.AddNotification(notificationId, title, message, timeout);
#endif
    }

    public void ClearAllLocalNotifications()
    {
#if UNITY_ANDROID
        AndroidNotificationPlugin.ClearNotification();
#endif
    }
}
