using System.IO;
using UnityEngine;

namespace ResourcesManager
{
	/// <summary>Asset bundles downloaded by patches live in a folder under the persistent data path.</summary>
	public static class BundleManager
	{
		public static string bundlePath;

		public static void Init()
		{
			bundlePath = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Bundles")).FullName;
		}
	}
}
