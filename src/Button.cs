using System;
using UnityEngine;

/// <summary>
/// A tappable object. The touch layer delivers a tap to the tapped object as the message "OnTap"
/// (a long press as "OnLongTap"); a disabled collider or the touch lock (iTouch) stops it.
/// </summary>
public class Button : iMonoBehaviour
{
	public new Collider collider;
	public bool enableHover;
	public bool enableLongTap;
	public Action onTap;
	public Action onLongTap;

	public void CleanEvents()
	{
		onTap = null;
		onLongTap = null;
	}

	public void CleanLongTap() { onLongTap = null; }

	public void OnTap()
	{
		if (_Reachable()) iTouch.Tap(transform, onTap);
	}

	public void OnLongTap()
	{
		if (enableLongTap && _Reachable()) iTouch.Tap(transform, onLongTap);
	}

	bool _Reachable()
	{
		Collider c = collider != null ? collider : GetComponent<Collider>();
		return c == null || c.enabled;
	}
}
