using UnityEngine;

/// <summary>
/// A springy pop of a transform's scale about targetScale: it swells by amplitude, swings with
/// the given frequency (radians per second) and damping, and settles on targetScale at time.
/// </summary>
public class AnimateScaleOnce_Spring
{
	public Ani Init(Transform t, int frequency, int damping, int amplitude, float time, AniEndAction endAction, Vector3 targetScale)
	{
		Ani ani = AniLib.Start(t.gameObject, s => t.localScale = targetScale * (1 + amplitude * (1 - s / time) * (float)System.Math.Exp(-damping * s) * Mathf.Sin(frequency * s)));
		ani.CreateEnd(time, endAction, null);
		return ani;
	}
}
