using UnityEngine;

/// <summary>
/// The routes drawn on the world map, each leading to zones of the type at the same index of
/// lineTypes. Setup hides them all, Setup(type) shows the routes to zones of that type and FadeTo
/// sets their alpha.
/// </summary>
public class WorldMap_Line_Controller : MonoBehaviour {
	public tk2dSprite[] lines;
	public Zone.Type[] lineTypes;

	public void Setup() {
		foreach (tk2dSprite line in lines) line.renderer.enabled = false;
	}

	public void Setup(Zone.Type type) {
		for (int i = 0; i < lines.Length; i++) {
			if (lineTypes[i] == type) lines[i].renderer.enabled = true;
		}
	}

	public void FadeTo(float alpha) {
		foreach (tk2dSprite line in lines) line.color = new Color(1, 1, 1, alpha);
	}
}
