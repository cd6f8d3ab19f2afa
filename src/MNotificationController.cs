using OBDEZA;
using UnityEngine;

/// <summary>Posts the game's notifications (game flow, finished downloads) to the device's notification centre.</summary>
public class MNotificationController
{
	static MNotificationController _instance;

	public static MNotificationController Instance() { return _instance ?? (_instance = new MNotificationController()); }

	public void PostNotification(MNotificationIndex index, string path, string file)
	{
		Debug.Log("Notification " + index + " " + path + " " + file);
	}

	public void PostNotification(MNotificationIndex index, WorldMap_WorldMap_View view)
	{
		Debug.Log("Notification " + index + " " + view.viewIdentifier);
	}
}
