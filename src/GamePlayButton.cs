using UnityEngine;

/// <summary>
/// A tappable part of the battle screen (the menu button, an enemy to aim at).
/// </summary>
public class GamePlayButton : MonoBehaviour
{
	public VoidDelegate action;

	void OnTap()
	{
		if (enabled && action != null)
			action();
	}
}
