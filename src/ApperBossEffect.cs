/*
 * Spawns the lightning prefab at the lightning point, with the same position and rotation, each
 * time EffectPlay runs.
 */
using UnityEngine;

public class ApperBossEffect : MonoBehaviour {

	public GameObject LightningEffect_Prefab;
	public Transform LightningPoint_T;

	void EffectPlay(){
		Instantiate(LightningEffect_Prefab,
		            LightningPoint_T.position,
		            Quaternion.Euler(LightningPoint_T.rotation.eulerAngles));
	}
}
