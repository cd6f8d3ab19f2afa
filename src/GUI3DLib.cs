using UnityEngine;

/// <summary>
/// Places objects in front of the battle camera as on a screen: x and w are shares of the view's
/// width from the left, y and h shares of its height from the bottom, (x, y) being the bottom-left
/// corner, at the distance changeDepth set. JO.tmpGO and JO.tmpT keep the last picture made.
/// </summary>
public static class GUI3DLib
{
	private static Camera _theCamera;
	private static float depth = 5;

	public static Camera theCamera
	{
		get
		{
			if (_theCamera == null)
				ResetCamera();
			return _theCamera;
		}
	}

	/// <summary>
	/// Takes the battle camera afresh.
	/// </summary>
	public static void ResetCamera()
	{
		_theCamera = LabyrinthCamera.thisCamera;
	}

	public static void changeDepth(float depth)
	{
		GUI3DLib.depth = depth;
	}

	/// <summary>
	/// Puts t's origin on the point.
	/// </summary>
	public static void addGO(float x, float y, Transform t)
	{
		t.position = Point(x, y);
	}

	/// <summary>
	/// Fits t, a unit quad about its origin, to the rectangle.
	/// </summary>
	public static Transform addGO(float x, float y, float w, float h, Transform t)
	{
		Vector2 view = ViewSize();
		Place(t, x, y, w, h);
		t.localScale = new Vector3(w * view.x, h * view.y, 1);
		return t;
	}

	/// <summary>
	/// As addGO, with y and h also taken as shares of the view's width.
	/// </summary>
	public static Transform addGOByWidth(float x, float y, float w, float h, Transform t)
	{
		Vector2 view = ViewSize();
		return addGO(x, y * view.x / view.y, w, h * view.x / view.y, t);
	}

	/// <summary>
	/// A quad showing the uv rectangle of the material.
	/// </summary>
	public static void addPic(float x, float y, float w, float h, Material material, Float4 uv)
	{
		Vector2 view = ViewSize();
		JO.tmpGO = CreateRect.Create(w * view.x / 2, h * view.y / 2, material, uv, 0);
		JO.tmpT = JO.tmpGO.transform;
		Place(JO.tmpT, x, y, w, h);
	}

	private static void Place(Transform t, float x, float y, float w, float h)
	{
		t.position = Point(x + w / 2, y + h / 2);
		t.rotation = theCamera.transform.rotation;
	}

	private static Vector3 Point(float x, float y)
	{
		Transform c = theCamera.transform;
		Vector2 view = ViewSize();
		return c.position + c.forward * depth + c.right * ((x - 0.5f) * view.x) + c.up * ((y - 0.5f) * view.y);
	}

	/// <summary>
	/// World width and height of the view at the current depth.
	/// </summary>
	private static Vector2 ViewSize()
	{
		Camera cam = theCamera;
		float h = cam.orthographic ? cam.orthographicSize * 2 : 2 * depth * Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2);
		return new Vector2(h * cam.aspect, h);
	}
}
