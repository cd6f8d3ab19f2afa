using UnityEngine;

public class Flash : MonoBehaviour {

	public tk2dSprite tk2ds;

	private bool fadeIn=false;
	private float alpha = 0.6f;
	// Use this for initialization
	void Start () {
		// Overwrites any Inspector value, so a tk2dSprite must be on this object.
		tk2ds = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {

		// alpha moves 2 units per second, taking about 0.2s to cross 0.6 to 1.
		if (fadeIn == true){
			alpha = alpha+Time.deltaTime*2;
		}
		else{
			alpha = alpha-Time.deltaTime*2;
		}

		// The colour is applied before the bounds check, so a frame can briefly show alpha just
		// outside 0.6 to 1.
		tk2ds.color  = new Color(1,1,1,alpha);
		
		// Reverses direction at the bounds. It starts fading down from 0.6, so it flips to rising
		// on the first frame.
		if (alpha > 1.0f){
			fadeIn = false;
		}
		else if (alpha < 0.6f){
			fadeIn = true;
		}
		
	}
}
