using UnityEngine;

/// <summary>
/// The battle GUI's touch: while enabled, the end of a touch is told to whoever listens (a status
/// description closing, for example).
/// </summary>
public class DetectGUIButton : MonoBehaviour
{
	public static System.Action globalMouseUpEvent;

	void Awake()
	{
		GUILibObject.detectGUIButton = this;
	}

	void Update()
	{
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && globalMouseUpEvent != null)
			globalMouseUpEvent();
	}
}
