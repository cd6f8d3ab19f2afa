// Stand-in for the Tencent mobile SDK (MSDK) as the game's Android activity exposes it
// (com.tencent.tmgp.zentatix.tos.GameActivity), reached through AndroidJavaClass.CallStatic. Like the activity it
// answers by UnitySendMessage to the "TencentManager" object, with '|'-separated URL-escaped fields.
// Sign-in is local: the identity comes from the setting TENCENT_OPENID (default "player1"); QQ and WeChat count
// as installed unless TENCENT_APPS_INSTALLED lists otherwise (e.g. "qq"), and one not installed refuses the sign-in;
// app id and key come from TENCENT_APP_ID and TENCENT_APP_KEY. Purchase always answers unpaid (result "1").
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

[JavaClass("com.tencent.tmgp.zentatix.tos.GameActivity")]
public static class GameActivity
{
	const string Receiver = "TencentManager";
	static string[] login;
	static string platform = "";

	static string Setting(string name, string fallback) => Environment.GetEnvironmentVariable(name) is string v && v != "" ? v : fallback;
	static string Pack(params string[] fields) => string.Join("|", fields.Select(WWW.EscapeURL));
	static void Send(string method, string data) => Engine.UnitySendMessage(Receiver, method, data);
	static string Token() => Guid.NewGuid().ToString("N");

	static void SignIn(string type, string state)
	{
		// The SDK's flags for an app not installed: QQ 1004, WeChat 2000.
		if (type != "guest" && Installed(type) != 0)
		{
			Send("GetLoginDataCallBack", Pack("", "", "", "", "", "", "", "", type == "qq" ? "1004" : "2000", state));
			return;
		}
		string openId = Setting("TENCENT_OPENID", "player1");
		login = new[] { openId, Token(), "desktop_m_" + type, Token(), Token(), type == "wechat" ? "wc_actoken" : "kp_actoken", type == "wechat" ? "hy_gameid" : "openid", Setting("TENCENT_CHANNEL", "00000000") };
		Send("GetLoginDataCallBack", Pack(login.Concat(new[] { "0", state }).ToArray()));
	}

	public static void Unity_LoginQQ(string state) => SignIn("qq", state);
	public static void Unity_LoginWeChat(string state) => SignIn("wechat", state);
	public static void Unity_LoginGuest(string state) => SignIn("guest", state);
	public static void Unity_Logout() => login = null;
	public static string Unity_GetLoginData() => login == null ? "" : Pack(login);
	public static string Unity_GetPayToken() => Unity_GetLoginData();
	public static string Unity_GetAccessToken() => Unity_GetLoginData();

	public static void Unity_RefreshToken(string loginType, string state)
	{
		if (login == null) { SignIn(loginType, state); return; }
		login[1] = Token();
		Send("GetLoginDataCallBack", Pack(login.Concat(new[] { "0", state }).ToArray()));
	}

	static int Installed(string app) => Setting("TENCENT_APPS_INSTALLED", "qq,wechat").Split(',').Contains(app) ? 0 : 1;
	public static int Unity_IsQQReady() => Installed("qq");
	public static int Unity_IsWeChatReady() => Installed("wechat");
	public static string Unity_GetAppId() => WWW.EscapeURL(Setting("TENCENT_APP_ID", "0"));
	public static string Unity_GetAppKey() => WWW.EscapeURL(Setting("TENCENT_APP_KEY", ""));
	public static void Unity_SafeSetUserInfo(string platformName) => platform = platformName;
	public static void Unity_SetPaymentEnvironment(bool testing) { }

	public static void Unity_Purchase(int amount, int userLevel, string loginType, string state) =>
		Send("PurchaseResultCallBack", Pack("1", amount.ToString(), state));

	// A share is reported as done ("1").
	public static void Unity_ShareToTencent(string title, string desc, string url, string imgPath, int imgLength, int type, string loginType, string state) =>
		Send("ShareToTencentCallBack", "1|" + WWW.EscapeURL(title));
	public static void Unity_ShareImageToTencent(string title, string desc, string url, byte[] img, int imgLength, int type, string loginType, string state, string timestamp)
	{
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "share_" + timestamp + ".png"), img ?? new byte[0]);
		Send("ShareToTencentCallBack", "1|" + WWW.EscapeURL(title));
	}
	public static void Unity_ClearShareImage() { foreach (var f in Directory.GetFiles(Application.persistentDataPath, "share_*.png")) File.Delete(f); }

	public static bool Unity_SaveGifToPng(string filename, byte[] data)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(filename));
		File.WriteAllBytes(filename, data);
		return true;
	}

	public static void Unity_BatchDownloadImage(string[] urls, string[] fileNames)
	{
		for (int i = 0; i < urls.Length; i++)
		{
			string url = urls[i], file = fileNames[i];
			Task.Run(async () =>
			{
				try
				{
					using var http = new HttpClient();
					byte[] data = await http.GetByteArrayAsync(url);
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					File.WriteAllBytes(file, data);
					Send("DownloadImageCallback", file);
				}
				catch (Exception e) { Debug.LogWarning("image download failed: " + e.Message); }
			});
		}
	}

	public static void Unity_OpenMSDKWebView(string url) => Application.OpenURL(url);
	public static void Unity_OpenMSDKAnnounanceView() => Debug.Log("MSDK announcement shown");
	public static void Unity_CloseMSDKAnnounanceView() => Debug.Log("MSDK announcement closed");
	public static void Unity_CheckAccountAndPlatform() => Debug.Log("MSDK account check: " + (login == null ? "signed out" : login[0] + " " + platform));
}
