// Stand-in for the Google Analytics plug-in: its settings and page-view hits, which are logged (no network).
using UnityEngine;

public static class Google
{
	public static class Analytics
	{
		public static string trackingCode = string.Empty;
		public static string domain = string.Empty;

		public static void logPageView(string page) => Debug.Log("Analytics page view " + domain + "/" + page + " (" + trackingCode + ")");
	}
}
