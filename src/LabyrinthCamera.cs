using UnityEngine;

/// <summary>
/// The camera looking down the terrain; its parent carries it along the walk.
/// </summary>
public class LabyrinthCamera : MonoBehaviour
{
	public static Transform myT, parent;
	public static Camera thisCamera;

	void Awake()
	{
		myT = transform;
		parent = transform.parent;
		thisCamera = camera;
	}

	/// <summary>
	/// Back at the start of the walk, looking slightly down the road.
	/// </summary>
	public static void ResetPos()
	{
		myT.gameObject.SetActive(true);
		parent.position = new Vector3(-10f, 9.2f, -2f);
		parent.rotation = Quaternion.identity;
		myT.localPosition = Vector3.zero;
		myT.localEulerAngles = new Vector3(10f, 0, 0);
	}

	/// <summary>
	/// The view shakes when the team is hit.
	/// </summary>
	public static void Shake()
	{
		thisCamera.gameObject.AddComponent<Animate_Vibrate>().init(0.05f, 3, 0.2f, 0.3f, AniEndAction.destroyScript, null);
	}
}
