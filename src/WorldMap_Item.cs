using System;
using UnityEngine;

/// <summary>A tappable item on the world map (gift box, bottle, timed gift, duck); its sprites fade with the map.</summary>
public class WorldMap_Item : Button {
	public void FadeIn(float time) {
		_Fade(0, 1, time);
	}

	public void FadeOut(float time) {
		_Fade(1, 0, time);
	}

	void _Fade(float from, float to, float time) {
		iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", to, "time", time, "onupdate", (Action<object>)(alpha => {
			foreach (tk2dBaseSprite sprite in GetComponentsInChildren<tk2dBaseSprite>()) sprite.color = new Color(1, 1, 1, (float)alpha);
		})));
	}
}
