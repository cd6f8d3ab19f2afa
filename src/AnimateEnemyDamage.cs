using UnityEngine;

/// <summary>
/// A damage number that skills or the element changed: it counts from the plain damage to the
/// damage dealt while it swells and settles.
/// </summary>
public class AnimateEnemyDamage : MonoBehaviour
{
	const float duration = 0.3f;
	JText text;
	float from, to, time;

	void Awake()
	{
		text = GetComponent<JText>();
		enabled = false;
	}

	public void ReInit(float aimDamage, float oriDamage)
	{
		from = oriDamage;
		to = aimDamage;
		time = 0;
		enabled = true;
	}

	void Update()
	{
		time += Time.deltaTime;
		float p = Mathf.Min(time / duration, 1);
		text.text = ((int)Mathf.Lerp(from, to, p)).ToString();
		transform.localScale = Vector3.one * (1 + 0.5f * Mathf.Sin(p * Mathf.PI));
		if (p >= 1)
			enabled = false;
	}
}
