using System.Collections;
using UnityEngine;

/// <summary>A horizontal bar: fill_T is stretched over the fill area to show a percentage.</summary>
public class ProgressBar : MonoBehaviour
{
	public Transform fill_T;

	Rect _area;
	float _value;

	/// <summary>Places the bar in its frame: the fill area inside a frame of the given size.</summary>
	public void Setup(Transform frame, Rect fillArea, Vector2 frameSize)
	{
		transform.parent = frame;
		transform.localPosition = new Vector3(-frameSize.x / 2, frameSize.y / 2, transform.localPosition.z);
		_area = fillArea;
		fill_T.localPosition = new Vector3(fillArea.x, -fillArea.y, fill_T.localPosition.z);
		_Show(_value);
	}

	/// <summary>Moves the fill to percent (0 to 100) over `finalLength` seconds, from its current value when retained, else from empty.</summary>
	public void ChangeTo(float percent, bool retain, float finalLength)
	{
		StopAllCoroutines();
		StartCoroutine(_Change(retain ? _value : 0f, Mathf.Clamp01(percent / 100f), finalLength));
	}

	public void AlphaChange(int alpha)
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true)) {
			Color c = r.material.color;
			r.material.color = new Color(c.r, c.g, c.b, alpha);
		}
	}

	IEnumerator _Change(float from, float to, float time)
	{
		for (float t = 0; t < time; t += Time.deltaTime) {
			_Show(Mathf.Lerp(from, to, t / time));
			yield return null;
		}
		_Show(to);
	}

	void _Show(float value)
	{
		_value = value;
		fill_T.localScale = new Vector3(Mathf.Max(_area.width * value, 0.0001f), Mathf.Max(_area.height, 0.0001f), 1);
	}
}
