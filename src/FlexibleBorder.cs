using UnityEngine;

/// <summary>
/// A background panel measured in whole units: Scale(w, h) makes it w units wide and h lines high,
/// its scale at start being one unit.
/// </summary>
public class FlexibleBorder : MonoBehaviour
{
	Vector3 unit;

	void Awake()
	{
		unit = transform.localScale;
	}

	public void Scale(int width, int height)
	{
		transform.localScale = new Vector3(unit.x * width, unit.y * height, unit.z);
	}
}
