/*
 * Destroys its own GameObject destroyInSecond seconds after Start runs.
 */
using UnityEngine;

public class DestoryIn : MonoBehaviour {
	
	public float destroyInSecond;
	
	void Start(){
		GameObject.Destroy(this.gameObject, destroyInSecond);
	}
}
