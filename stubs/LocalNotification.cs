// Stand-in for the Android local notification plug-in, not the plug-in itself: a device service
// that cannot run here. It keeps the pending reminders by id, a send replacing and a cancel
// removing, and prints each change.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public enum NotificationExecuteMode { Inexact }

	public static Dictionary<int, string> pending = new Dictionary<int, string>();

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		pending[id] = title + ": " + message;
		Debug.Log("LocalNotification " + id + " in " + delay + " s: " + pending[id]);
	}

	public static void CancelNotification(int id)
	{
		pending.Remove(id);
		Debug.Log("LocalNotification " + id + " cancelled");
	}
}
