using UnityEngine;

/// <summary>
/// The menus' input: while it is off (during a battle) the back key does not reach the menus.
/// </summary>
public class InputListener : MonoBehaviour
{
	static InputListener _instance;
	System.Action stashed;

	public static InputListener instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("InputListener");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<InputListener>();
			}
			return _instance;
		}
	}

	void OnDisable()
	{
		stashed = Native.Input.onBackPressed;
		Native.Input.onBackPressed = null;
	}

	void OnEnable()
	{
		if (stashed != null)
			Native.Input.onBackPressed = stashed;
		stashed = null;
	}
}
