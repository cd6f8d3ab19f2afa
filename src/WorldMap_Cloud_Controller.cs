using UnityEngine;

/// <summary>
/// The clouds drifting over the world map. Setup scatters them across the map, Run sets them
/// drifting (a cloud leaving the right side comes back on the left) and FadeTo sets their alpha.
/// </summary>
public class WorldMap_Cloud_Controller : MonoBehaviour {
	public tk2dSprite[] clouds;
	public float speed = 12f;
	public float width = 840f;
	bool _running;

	public void Setup() {
		_running = false;
		foreach (tk2dSprite cloud in clouds) {
			Vector3 p = cloud.transform.localPosition;
			cloud.transform.localPosition = new Vector3(Random.Range(-100f, width - 100f), p.y, p.z);
		}
	}

	public void Run() {
		_running = true;
	}

	void Update() {
		if (!_running) return;
		foreach (tk2dSprite cloud in clouds) {
			Vector3 p = cloud.transform.localPosition;
			cloud.transform.localPosition = new Vector3(Mathf.Repeat(p.x + speed * Time.deltaTime + 100f, width) - 100f, p.y, p.z);
		}
	}

	public void FadeTo(float alpha) {
		foreach (tk2dSprite cloud in clouds) cloud.color = new Color(1, 1, 1, alpha);
	}
}
