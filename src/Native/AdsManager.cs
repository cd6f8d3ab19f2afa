/*
 * Hides every active AdsBanner in the scene by deactivating its game object.
 */
using UnityEngine;

namespace Native
{
	/// <summary>The advertisement banners.</summary>
	public static class AdsManager
	{
		public static void HideAds()
		{
			foreach (AdsBanner banner in Object.FindObjectsOfType(typeof(AdsBanner))) banner.gameObject.SetActive(false);
		}
	}
}
