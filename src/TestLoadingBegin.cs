/*
 * On Awake, calls the Watchdog timers for landing and gameplay, then removes this component.
 */
using UnityEngine;

public class TestLoadingBegin : MonoBehaviour {
	private void Awake () {
		Watchdog.ReadTimer("landing");
		Watchdog.SetTimer("gameplay");
		Destroy(this);
	}
}
