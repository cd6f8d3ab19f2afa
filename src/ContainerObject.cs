using System.Collections;
using UnityEngine;

/// <summary>
/// A group of a view's objects that slides in and out together. Entering shows it and slides it
/// from an offset to its place; exiting slides it to the offset and hides it. The four-number
/// forms stagger the children by `interval` and return the seconds the whole move takes.
/// </summary>
public class ContainerObject : MonoBehaviour
{
	Vector3? _home;
	Vector3 home { get { return (_home ?? (_home = transform.localPosition)).Value; } }

	public void SetActive(bool active) { gameObject.SetActive(active); }

	public void ForceOut()
	{
		transform.localPosition = home;
		gameObject.SetActive(false);
	}

	public void OnEnter() { OnEnter(0f, 0f, 0f, 0f); }
	public void OnEnter(int offsetX, int offsetY) { OnEnter(0f, offsetX, offsetY, 0f); }

	public float OnEnter(float interval, float offsetX, float offsetY, float offsetZ)
	{
		gameObject.SetActive(true);
		return _Move(home + new Vector3(offsetX, offsetY, offsetZ), home, interval, false, Core.Config.AnimDuration.OBJECT_IN);
	}

	public void OnExit() { OnExit(0f, 0f, 0f, 0f); }
	public void OnExit(int offsetX, int offsetY) { OnExit(0f, offsetX, offsetY, 0f); }

	public float OnExit(float interval, float offsetX, float offsetY, float offsetZ)
	{
		return _Move(home, home + new Vector3(offsetX, offsetY, offsetZ), interval, true, Core.Config.AnimDuration.OBJECT_OUT);
	}

	float _Move(Vector3 from, Vector3 to, float interval, bool hide, float time)
	{
		float total = time + interval * transform.childCount;
		StopAllCoroutines();
		if (gameObject.activeInHierarchy) StartCoroutine(_Slide(from, to, total, hide));
		return total;
	}

	IEnumerator _Slide(Vector3 from, Vector3 to, float time, bool hide)
	{
		for (float t = 0; t < time; t += Time.deltaTime) {
			transform.localPosition = Vector3.Lerp(from, to, t / time);
			yield return null;
		}
		transform.localPosition = to;
		if (hide) gameObject.SetActive(false);
	}
}
