using System.Collections;
using UnityEngine;

/// <summary>The tutorial's guide character, shown beside tutorial dialogs in the dialog layer. One at a time.</summary>
public class Owl : MonoBehaviour
{
	public const string PREFAB = "Global/Owl";
	static readonly Vector3 _place = new Vector3(120, -700, -90);
	static readonly Vector3 _offScreen = new Vector3(-200, -700, -90);

	public static Owl instance;
	static GameObject _prefab;

	/// <summary>Loads the owl once, at start, so showing it later costs nothing.</summary>
	public static void CreateOnce()
	{
		if (_prefab == null) _prefab = Resources.Load(PREFAB) as GameObject;
	}

	/// <summary>Shows the owl, sliding in from the left unless `slideIn` is false.</summary>
	public static void Create(bool slideIn = true)
	{
		CreateOnce();
		if (instance != null) instance.Kill();
		instance = ((GameObject)Instantiate(_prefab)).GetComponent<Owl>();
		instance.name = "Owl";
		instance.transform.parent = MenuLayer.dialogLayer_T;
		instance.transform.localPosition = slideIn ? _offScreen : _place;
		if (slideIn) instance.StartCoroutine(instance._SlideIn());
	}

	public void Kill()
	{
		if (instance == this) instance = null;
		Destroy(gameObject);
	}

	IEnumerator _SlideIn()
	{
		float time = Core.Config.AnimDuration.OBJECT_IN;
		for (float t = 0; t < time; t += Time.deltaTime) {
			transform.localPosition = Vector3.Lerp(_offScreen, _place, t / time);
			yield return null;
		}
		transform.localPosition = _place;
	}
}
