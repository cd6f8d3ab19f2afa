using System;
using UnityEngine;

/// <summary>A label on one side of the world map naming the zone under the finger (its TextMesh).</summary>
public class WorldMap_WorldMap_Name : MonoBehaviour {
	public void ShowName(string zoneName) {
		GetComponent<TextMesh>().text = zoneName;
		gameObject.SetActive(true);
	}

	/// <summary>onDismissed, if any, runs once the label is gone.</summary>
	public void Dismiss(Action onDismissed) {
		gameObject.SetActive(false);
		if (onDismissed != null) onDismissed();
	}
}
