using UnityEngine;

/// <summary>
/// The hint over a team member whose skill can be used at low HP; it pulses until removed.
/// </summary>
public class LessHpCanUseControl : MonoBehaviour
{
	void Update()
	{
		transform.localScale = Vector3.one * (1 + 0.1f * Mathf.Sin(Time.time * 6));
	}

	public void RemoveEffect()
	{
		Destroy(gameObject);
	}
}
