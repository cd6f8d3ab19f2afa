/*
 * When any collider enters this trigger, it starts a door rotation and a mask colour animation
 * through AniLib, then destroys its own GameObject.
 */
using UnityEngine;

public class OneSideDoorOpen : MonoBehaviour {
	public Animation a;
	public Transform door_T;
	public Transform mask_T;
	
	private void OnTriggerEnter (Collider c) {
		AniLib.RotateOnce_ConstVelocity(door_T, new Vector3(0, 180, 0))
			.CreateEnd(0.5f, AniEndAction.destroyGO, null);
		
		AniLib.ColorOnce_ConstVelocity(mask_T, -2)
			.CreateEnd(0.5f, AniEndAction.destroyGO, null);
		// Destroying the trigger object removes its collider, so the animations start only once.
		Destroy(gameObject);
	}
}
