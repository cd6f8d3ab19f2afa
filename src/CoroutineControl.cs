using UnityEngine;
using System.Collections;

/// <summary>
/// Runs coroutines for code that has no MonoBehaviour of its own and the UpdateControl handlers.
/// It lives across scene loads and is made on first use.
/// </summary>
public class CoroutineControl : MonoBehaviour
{
	static CoroutineControl _instance;

	public static CoroutineControl instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("CoroutineControl");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<CoroutineControl>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Waits the given (scaled) time, then sets Time.timeScale.
	/// </summary>
	public static IEnumerator TimeScale(float wait, float timeScale)
	{
		yield return new WaitForSeconds(wait);
		Time.timeScale = timeScale;
	}

	void Update()
	{
		if (UpdateControl.myEvent != null)
			UpdateControl.myEvent();
	}
}
