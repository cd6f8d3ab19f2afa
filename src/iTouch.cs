using System;
using UnityEngine;

/// <summary>
/// The touch layer. Objects in the dialog layer always take taps. Elsewhere `enable` locks taps
/// (animations switch it off) and so does an open dialog; while a view switch runs, only card views
/// take them besides dialogs. Every delivered tap also reports a global finger down and up.
/// </summary>
public static class iTouch
{
	public static bool enable = true;
	public static Action<Vector2> onGlobalFingerDown;
	public static Action onGlobalFingerUp;

	public static bool IsInputAvailable() { return enable; }

	public static void Tap(Transform target, Action handler)
	{
		if (!_In(target, MenuLayer.dialogLayer_T)) {
			if (!IsInputAvailable() || ViewController.dialogBlock) return;
			if (ViewController.block && !_In(target, MenuLayer.cardViewLayer_T)) return;
		}
		Camera cam = Camera.main;
		if (onGlobalFingerDown != null) onGlobalFingerDown(cam != null ? (Vector2)cam.WorldToScreenPoint(target.position) : Vector2.zero);
		if (handler != null) handler();
		if (onGlobalFingerUp != null) onGlobalFingerUp();
	}

	static bool _In(Transform target, Transform layer) { return layer != null && target.IsChildOf(layer); }
}
