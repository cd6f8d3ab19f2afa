// Stand-in for the FingerGestures input plug-in: its singleton component, the one the game switches on and off.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public static FingerGestures instance;

	// A second FingerGestures (a scene loaded again) gives way to the one already there.
	void Awake()
	{
		if (instance != null && instance != this) Destroy(gameObject);
		else instance = this;
	}
}
