using UnityEngine;

/// <summary>
/// What plays where an enemy attacks from.
/// </summary>
public class EnemyAttackEffect
{
	public string path;

	public void Play(Vector3 position)
	{
		Object.Destroy(Object.Instantiate(Resources.Load(path), position, Quaternion.identity), 1f);
	}
}
