// Stand-in for the LocalNotification device plugin (old form: delay in seconds): keeps the scheduled notifications
// by id (their delay in seconds) and logs each one.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
	public static readonly Dictionary<int, long> scheduled = new Dictionary<int, long>();

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon)
	{
		scheduled[id] = delay;
		Debug.Log("LocalNotification " + id + " in " + delay + " s: " + title + " - " + message);
	}

	public static void CancelNotification(int id)
	{
		scheduled.Remove(id);
		Debug.Log("LocalNotification " + id + " cancelled");
	}
}
