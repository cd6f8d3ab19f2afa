using System;
using UnityEngine;

/// <summary>
/// A tappable object. The touch layer delivers a tap to the tapped object as the message "OnTap"
/// (a long press as "OnLongTap"); a disabled collider or the touch lock (iTouch) stops it.
/// </summary>
public class Button : iMonoBehaviour
{
	Collider _collider;
	public new Collider collider
	{
		get
		{
			if (_collider == null) _collider = GetComponent<Collider>();
			return _collider;
		}
		set { _collider = value; }
	}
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
		return collider == null || collider.enabled;
	}
}
