using UnityEngine;

/// <summary>
/// A number over an enemy (a heal) rises for a second and goes.
/// </summary>
public class UpdateTextAni : MonoBehaviour
{
	float time;

	void Update()
	{
		time += Time.deltaTime;
		transform.position += new Vector3(0, 0.3f * Time.deltaTime, 0);
		if (time > 1f)
			Destroy(gameObject);
	}
}
