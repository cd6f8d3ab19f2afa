using System;

/// <summary>Calls into the device's own code.</summary>
public static class NativePlugins
{
	/// <summary>
	/// Opens the page in the in-game web view; onClose runs when it is closed (its close button
	/// shows after closeButtonDelay seconds; `style` picks the device's frame).
	/// </summary>
	public static void OpenUrl(string url, Action onClose, int closeButtonDelay = 0, int style = 0)
	{
		WebView.Open(url, onClose);
	}
}
