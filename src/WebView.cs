using System;
using UnityEngine;

/// <summary>The in-game web page over the screen (NativePlugins.OpenUrl). Closing it runs its close action.</summary>
public static class WebView
{
	public static string url;
	static Action _onClose;

	public static void Open(string pageUrl, Action onClose)
	{
		url = pageUrl;
		_onClose = onClose;
		Debug.Log("WebView " + pageUrl);
	}

	public static bool isShowing() { return url != null; }

	public static void Close()
	{
		url = null;
		Action onClose = _onClose;
		_onClose = null;
		if (onClose != null) onClose();
	}
}
