/*
 * Shows local notifications by id with a long timeout, or clears them all.
 */
using System;


public interface ISystemNotification
{
	void ShowLocalNotification(int notificationId, String title, String message, long timeout);
	void ClearAllLocalNotifications();
}
