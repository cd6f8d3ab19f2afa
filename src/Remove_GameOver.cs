using UnityEngine;

/// <summary>
/// The game-over board; it goes when the battle ends.
/// </summary>
public class Remove_GameOver : MonoBehaviour
{
	public void RemoveGO()
	{
		Destroy(gameObject);
	}
}
