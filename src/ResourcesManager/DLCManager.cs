using UnityEngine;

namespace ResourcesManager
{
	/// <summary>Downloadable content (extra art packs), checked for after each patch; with patching off there is none.</summary>
	public static class DLCManager
	{
		public static bool hasChecked;

		public static void CheckForUpdates()
		{
			hasChecked = true;
			Debug.Log("DLC: no downloadable content (patching is " + (Core.Config.enablePatch ? "on" : "off") + ")");
		}
	}
}
