/*
 * On its first frame, calls the gameplay Watchdog timer, sets the GUI layer, then removes itself.
 */
using UnityEngine;

public class TestLoadingEnd : MonoBehaviour {
	public TestLoadingEnd instance;

	private void Awake () {
		instance = this;
	}
	private void Start () {
		Watchdog.ReadTimer("gameplay");
		GUILibObject.currentGUILayer = 27;
		Destroy(this);
	}
}
