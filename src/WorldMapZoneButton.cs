using System;
using UnityEngine;

/// <summary>
/// A zone's area on the world map. identifier is the zone's id in Game.database.zones; the view
/// fills zone and its handlers. A tap hovers the zone (its highlight and name) and lifts the finger
/// on it.
/// </summary>
public class WorldMapZoneButton : MonoBehaviour {
	public Zone.Type identifier;
	public Zone zone;
	public tk2dSprite cloud_Sprite;
	public string highLightSpriteName;
	public Vector2 iconNew_Vector;
	public Vector2 iconBonus_Vector;
	public Action<Vector2> onFingerUp;

	public void CleanEvents() {
		CleanFingerUp();
	}

	public void CleanFingerUp() {
		onFingerUp = null;
	}

	public void OnTap() {
		if (!collider.enabled) return;
		iTouch.Tap(transform, () => {
			WorldMap_WorldMap_View.ButtonHover(this);
			if (onFingerUp != null) onFingerUp(Camera.main != null ? (Vector2)Camera.main.WorldToScreenPoint(transform.position) : Vector2.zero);
		});
	}
}
