/*
 * A Unity component whose per-frame update is empty, so it adds no behaviour.
 */
using UnityEngine;

public class MaskBehindDoor : MonoBehaviour {
	void Update () {
	
	}
}
