using System.Collections.Generic;

/// <summary>
/// Remote notifications: once the device is registered (Game.RegisterForRemoteNotifcation), each
/// Listen fetches what the server queued and shows it.
/// </summary>
public class Notification
{
	internal static bool registered;

	public static void Listen()
	{
		if (!registered || Game.runtimeData.user == null)
		{
			return;
		}
		Game.Request<GameJSON.NotificationList>("user/notifications", reply =>
		{
			foreach (GameJSON.Notification notification in reply.data.notifications)
			{
				DialogBuilder dialog = new DialogBuilder();
				dialog.SetMessage(notification.message);
				dialog.AddButton(Locale.t("LABEL_OK"), null);
				dialog.Show();
			}
		}, (code, error) => Watchdog.LogWarning(error));
	}
}
