using UnityEngine;

/// <summary>
/// A tutorial arrow pointing at what to tap. It bobs along its direction once an animation is
/// played. Callers keep the one on screen in `instance`.
/// </summary>
public class Arrow : MonoBehaviour
{
	public enum direction { LEFT, RIGHT, DOWN, UP }

	public const string PREFAB = "Global/Arrow";
	static readonly Vector3[] _pointing = { Vector3.left, Vector3.right, Vector3.down, Vector3.up };

	public static Arrow instance;

	public direction pointing;
	Vector3 _origin;
	float _amplitude;

	/// <summary>
	/// An arrow whose tip is at the world position. `layer` is the object layer it is drawn on; a menu
	/// arrow lives in the dialog layer, a battle arrow at the root of the battle scene.
	/// </summary>
	public static Arrow Create(Vector3 position, direction dir, int layer = 0, bool inMenu = true)
	{
		Arrow arrow = ((GameObject)Instantiate(Resources.Load(PREFAB))).GetComponent<Arrow>();
		arrow.name = "Arrow";
		arrow.gameObject.layer = layer;
		if (inMenu) arrow.transform.parent = MenuLayer.dialogLayer_T;
		arrow.transform.position = position;
		arrow.pointing = dir;
		// The art points down; the arrow is turned to its direction.
		arrow.transform.localEulerAngles = new Vector3(0, 0, new[] { -90f, 90f, 0f, 180f }[(int)dir]);
		return arrow;
	}

	public void PlayAnimation() { _Bob(30f); }
	public void PlaySmallAnimation() { _Bob(0.05f); }

	public void Kill()
	{
		if (instance == this) instance = null;
		Destroy(gameObject);
	}

	void _Bob(float amplitude)
	{
		_origin = transform.localPosition;
		_amplitude = amplitude;
	}

	// Moves back against its direction and returns to the tip, twice a second.
	void Update()
	{
		if (_amplitude > 0)
			transform.localPosition = _origin - _pointing[(int)pointing] * _amplitude * Mathf.PingPong(Time.time * 2f, 1f);
	}
}
