using UnityEngine;

/// <summary>The scroll position indicator beside a scrolling area; it fades out when its view leaves.</summary>
public class ScrollBar : MonoBehaviour
{
	public static void FadeOut()
	{
		foreach (ScrollBar bar in FindObjectsOfType(typeof(ScrollBar))) bar.gameObject.SetActive(false);
	}
}
