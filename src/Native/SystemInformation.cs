using UnityEngine;

namespace Native
{
	/// <summary>
	/// What the game reports about the device. LocalKey identifies the device; devices with under
	/// 1 GB of memory count as low-end.
	/// </summary>
	public class SystemInformation
	{
		public static string Platform
		{
			get { return Application.platform.ToString(); }
		}

		public static string PlatformVersion
		{
			get { return SystemInfo.operatingSystem; }
		}

		public static string DeviceModel
		{
			get { return SystemInfo.deviceModel; }
		}

		public static string LocalKey
		{
			get { return SystemInfo.deviceUniqueIdentifier; }
		}

		public static bool IsLowEndDevice
		{
			get { return SystemInfo.systemMemorySize < 1024; }
		}

		public static string SummaryJSON
		{
			get { return BaseJson.ToJson(new { platform = Platform, version = PlatformVersion, model = DeviceModel, memory = SystemInfo.systemMemorySize }); }
		}

		public static void OnApplicationStart()
		{
			Watchdog.Log("Device: " + SummaryJSON);
		}
	}
}
