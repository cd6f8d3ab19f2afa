// Stand-in for the Tapjoy plug-in (TapjoyPlugin): connecting answers at once on the callback object, success
// when an app id is given; there are no offers or ads.
using UnityEngine;

public static class TapjoyPlugin
{
	static string handler;

	public static void SetCallbackHandler(string objectName) => handler = objectName;

	public static void RequestTapjoyConnect(string appID, string secretKey) =>
		Engine.UnitySendMessage(handler, string.IsNullOrEmpty(appID) ? "TapjoyConnectFail" : "TapjoyConnectSuccess", appID ?? string.Empty);
}
