/*
 * Adds border sprites around the play area when the screen's height-to-width ratio is not 1.5, and
 * keeps one of them aligned if the screen height changes later. Start records the starting screen
 * height and sets the attached camera to one world unit per pixel. It then clones a border prefab
 * from Resources into two or four mirrored copies, all parented to this object. Start also
 * publishes this object through the static instance, which Reset depends on, so Reset must not run
 * before Start. AddLowerBorderGO and RemoveLowerBorderGO place and remove one extra object in the
 * band below the 1.5-ratio area.
 */
using UnityEngine;

public class AndroidBorder : MonoBehaviour {
	public enum BorderType {
	    None = 0,
		
		Vertical,
		Horizontal
	};

	/// <summary>
	/// Set only in Start and null until then, so calling Reset earlier throws a
	/// NullReferenceException.
	/// </summary>
	static AndroidBorder _instance;
	
    /// <summary>
    /// Ends up holding the last copy that Start creates, so _Reset and GetHeight act on that copy;
    /// it stays null when the ratio is about 1.5.
    /// </summary>
    Transform borderT;
    /// <summary>
    /// Local position of the first copy. Every copy is placed at the same spot, so this value fits
    /// whichever copy borderT holds.
    /// </summary>
    Vector3 borderOriPos;
    float oriScreenHeight;

	GameObject lowerBorderGO;
	
	public BorderType borderType;

	public static AndroidBorder instance{
		get{
			return _instance;
		}
	}
	
	public static void Reset(){
		_instance._Reset();
	}
	
	/// <summary>
	/// Moves the border up by half of the growth in screen height since Start, e.g. 800 at start
	/// and 960 now gives +80, which matches the 80-unit rise of the camera's top edge.
	/// </summary>
	public void _Reset(){
        if(borderT != null){
            //if it is default, it should be 480
            camera.orthographicSize = Screen.height/2f;

            borderT.localPosition = new Vector3(borderOriPos.x, borderOriPos.y + (Screen.height - oriScreenHeight)/2, borderOriPos.z);
        }
	}
	
	public Transform GetAndroidBorder(){
		return borderT;
	}
	
	/// <summary>
	/// Throws when no border was built, because borderT is then null.
	/// </summary>
	public float GetHeight(){	//it is in screen unit, not actual unit!
		return borderT.GetComponent<tk2dBaseSprite>().renderer.bounds.size.y;
	}
	
	void Start () {
		_instance = this;
		
		//some uncautious developper make the screen height variable before this is evaluated
		//thus this need to be stored to make the border's localPosition correct
		oriScreenHeight = Screen.height;
		
		// Height over width, so a 640x960 screen gives exactly 1.5 and no border is built;
		// borderType then keeps its Inspector value.
		float screenRatio = (float)oriScreenHeight/(float)Screen.width;
		if(!Mathf.Approximately(screenRatio, 1.5f)){	//if it is not iphone			
            Camera c = camera;
            c.orthographicSize = Screen.height/2f;

			// Below 1.49 the screen is relatively wider, e.g. 768 wide by 1024 high gives 1.333.
			if(screenRatio < 1.49f){	//if it is a horizontal border
				Object o = Resources.Load("AndroidBorderV3_Width");
				borderT = ((GameObject)Instantiate(o)).transform;
				// Simplifies to Screen.height / (2 * sprite height), which makes each copy half
				// the screen tall; e.g. a height of 1024 and a 512-unit sprite give a factor of 1.
				float orthoSize = 960f/borderT.renderer.bounds.size.y*(Screen.height/960f)/2f;
				borderT.localScale *= orthoSize;
				// Set before parenting so the copy sits one unit further along z than this object;
				// assigning parent afterwards keeps that world position.
				borderT.position = transform.position + new Vector3(0f, 0f, 1f);
				borderT.parent = transform;
				borderOriPos = borderT.localPosition;
				
				borderT = ((GameObject)Instantiate(o)).transform;
				borderT.GetComponent<tk2dSprite>().FlipX = true;
				borderT.localScale *= orthoSize;
				borderT.position = transform.position + new Vector3(0f, 0f, 1f);
				borderT.parent = transform;

				// Copies mirrored on one axis get their triangle order passed through
				// ModifyMesh.ReverseTriangleFace, while the copy mirrored on both axes skips this
				// step.
				Mesh mesh = borderT.GetComponent<MeshFilter>().sharedMesh;
				mesh.triangles = ModifyMesh.ReverseTriangleFace(mesh.triangles);
					
				borderT = ((GameObject)Instantiate(o)).transform;
				borderT.GetComponent<tk2dSprite>().FlipY = true;
				borderT.localScale *= orthoSize;
				borderT.position = transform.position + new Vector3(0f, 0f, 1f);
				borderT.parent = transform;
					
				mesh = borderT.GetComponent<MeshFilter>().sharedMesh;
				mesh.triangles = ModifyMesh.ReverseTriangleFace(mesh.triangles);
					
				borderT = ((GameObject)Instantiate(o)).transform;
				borderT.GetComponent<tk2dSprite>().FlipY = true;
				borderT.GetComponent<tk2dSprite>().FlipX = true;
				borderT.localScale *= orthoSize;
				borderT.position = transform.position + new Vector3(0f, 0f, 1f);
				borderT.parent = transform;
					
				borderType = BorderType.Horizontal;
			}
			else if(screenRatio > 1.51f){	//there is no such a device that has ratio between 1.49~1.51, thus this code should not be a bug
				Object o = Resources.Load("AndroidBorderV3_Height");
				borderT = ((GameObject)Instantiate(o)).transform;
				// Simplifies to Screen.width / (2 * sprite width), which makes each copy half the
				// screen wide; e.g. 720 wide with a 360-unit sprite gives 1.
				float orthoSize = 640f/borderT.renderer.bounds.size.x*(Screen.width/640f)/2f;
				borderT.localScale *= orthoSize;
				borderT.position = transform.position + new Vector3(0f, 0f, 1f);
				borderT.parent = transform;
				borderOriPos = borderT.localPosition;
				
				borderT = ((GameObject)Instantiate(o)).transform;
				borderT.GetComponent<tk2dSprite>().FlipX = true;
				borderT.localScale *= orthoSize;
				borderT.position = transform.position + new Vector3(0f, 0f, 1f);
				borderT.parent = transform;
				Mesh mesh = borderT.GetComponent<MeshFilter>().sharedMesh;
				mesh.triangles = ModifyMesh.ReverseTriangleFace(mesh.triangles);
				
				borderType = BorderType.Vertical;
			}
		}
	}
	
	public void AddLowerBorderGO(GameObject go){
		// Keeps a single lower object, and later calls are ignored until the stored one is
		// destroyed.
		if(lowerBorderGO != null) return;
		
		float ratio = (float)Screen.height/(float)Screen.width;
		float height = camera.orthographicSize*2f;
		float width = height/ratio;
		
		// The height a 1.5-ratio area of the full width takes; the object goes 60% of the way into
		// the leftover band below it. For 720x1280: ortho 640, width 720, upperHeight 1080, offset
		// -540 - 100*0.6 = -600.
		float upperHeight = 1.5f*width;
		go.layer = 12;
		go.transform.localScale *= camera.orthographicSize/3f;
		go.transform.position = new Vector3(transform.position.x, transform.position.y - upperHeight/2f - (height/2f - upperHeight/2f)*0.6f, transform.position.z+0.5f);
		go.transform.parent = transform;
		lowerBorderGO = go;
	}
	
	public void RemoveLowerBorderGO(){
		// lowerBorderGO is not cleared. Unity destroys the object at the end of the frame, after
		// which the null check in AddLowerBorderGO accepts a new one.
		Destroy(lowerBorderGO);
	}
}
