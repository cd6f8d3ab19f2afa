using UnityEngine;

public class EleLightControl : MonoBehaviour {

	/// <summary>
	/// Parallel to eleLightPart. Entry i gives the step at which part i grows, so eleLightPart
	/// needs at least order.Length entries.
	/// </summary>
	public int[] order;
	public Transform[] eleLightPart;
	private int current=0;
	public float speed;
	public float targetHeight;

	private bool next = false;

	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {

		for(int i = 0; i<order.Length; i++){

			if(order[i] == current){
				// Grows by targetHeight * 10 per second, so a part reaches full length in about
				// 0.1s.
				eleLightPart[i].localScale += Vector3.right * targetHeight * Time.deltaTime*10;
				
				if(eleLightPart[i].localScale.x >= targetHeight){
					next = true;
					// Clamps any overshoot and resets the y and z scale to 1.
					eleLightPart[i].localScale = new Vector3(targetHeight,1,1);
				}
			}
		}

		// current starts at 0 and advances until it reaches the highest order, so the object is
		// destroyed once a part of the last step finishes.
		if(next == true){
			if(current < Mathf.Max(order)){
				current ++;
				next = false;
			}else{
				Destroy(gameObject);
			}
		}
	}
}
