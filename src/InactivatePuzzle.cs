using UnityEngine;

/// <summary>
/// The shade over the board while the team cannot move gems.
/// </summary>
public class InactivatePuzzle : MonoBehaviour
{
	static InactivatePuzzle instance;

	void Awake()
	{
		instance = this;
		gameObject.SetActive(false);
	}

	public static void StartDarken()
	{
		if (instance != null)
			instance.gameObject.SetActive(true);
	}

	public static void StartLighten()
	{
		if (instance != null)
			instance.gameObject.SetActive(false);
	}
}
