using UnityEngine;
using System.Collections;

/// <summary>
/// A scripted part of a battle (the in-battle tutorial, a floor's dialogue). instance is the one
/// running; instance2 keeps a start dialogue apart from it.
/// </summary>
public abstract class Tutorial : MonoBehaviour
{
	public static Tutorial instance, instance2;
	public static GameObject maskGO;

	public abstract IEnumerator showTutorial(int step);

	public void Destroy()
	{
		if (maskGO != null)
			Destroy(maskGO);
		if (instance == this)
			instance = null;
		if (instance2 == this)
			instance2 = null;
		Destroy(gameObject);
	}
}
