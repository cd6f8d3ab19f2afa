using System;
using UnityEngine;

/// <summary>
/// The touch layer. `enable` locks taps on the menus and the world (animations switch it off);
/// while a dialog is open, or a view switch runs, only objects in the dialog layer take taps.
/// Every delivered tap also reports a global finger down and up.
/// </summary>
public static class iTouch
{
	public static bool enable = true;
	public static Action<Vector2> onGlobalFingerDown;
	public static Action onGlobalFingerUp;

	public static bool IsInputAvailable() { return enable; }

	public static void Tap(Transform target, Action handler)
	{
		bool inDialog = MenuLayer.dialogLayer_T != null && target.IsChildOf(MenuLayer.dialogLayer_T);
		if (!inDialog && (!IsInputAvailable() || ViewController.dialogBlock || ViewController.block)) return;
		Camera cam = Camera.main;
		if (onGlobalFingerDown != null) onGlobalFingerDown(cam != null ? (Vector2)cam.WorldToScreenPoint(target.position) : Vector2.zero);
		if (handler != null) handler();
		if (onGlobalFingerUp != null) onGlobalFingerUp();
	}
}
