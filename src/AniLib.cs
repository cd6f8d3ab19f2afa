using System;
using UnityEngine;

/// <summary>
/// One-shot animations. Each adds an Ani to the object it moves and returns it, for CreateEnd to
/// give it an end; the *_AniCurve ones without a result end themselves at their last key.
/// </summary>
public static class AniLib
{
	public static readonly Vector3 OneScale = Vector3.one;

	class StepAni : Ani
	{
		public Action<float> step;

		protected override void Animate()
		{
			step(time);
		}
	}

	/// <summary>
	/// Calls step with the time since start on every frame.
	/// </summary>
	internal static Ani Start(GameObject go, Action<float> step)
	{
		StepAni ani = go.AddComponent<StepAni>();
		ani.step = step;
		return ani;
	}

	/// <summary>
	/// Leaves at velocity and reaches target at time, under the constant acceleration that takes.
	/// </summary>
	public static Ani PositionOnce_Accelerate(Transform t, Vector3 target, float time, Vector3 velocity)
	{
		Vector3 start = t.position;
		Vector3 acceleration = (target - start - velocity * time) * (2 / (time * time));
		return Start(t.gameObject, s => t.position = start + velocity * s + acceleration * (s * s / 2));
	}

	public static Ani Position_AniCurve(Transform t, Keyframe[] x, Keyframe[] y, Keyframe[] z)
	{
		AnimationCurve cx = new AnimationCurve(x), cy = new AnimationCurve(y), cz = new AnimationCurve(z);
		return Start(t.gameObject, s => t.position = new Vector3(cx.Evaluate(s), cy.Evaluate(s), cz.Evaluate(s)));
	}

	public static void PositionX_AniCurve(Transform t, Keyframe k0, Keyframe k1, Keyframe k2, Keyframe k3)
	{
		AnimationCurve c = new AnimationCurve(k0, k1, k2, k3);
		Start(t.gameObject, s => t.position = new Vector3(c.Evaluate(s), t.position.y, t.position.z))
			.CreateEnd(k3.time, AniEndAction.destroyScript, null);
	}

	public static void RotateX_AniCurve(Transform t, Keyframe k0, Keyframe k1, Keyframe k2, Keyframe k3)
	{
		AnimationCurve c = new AnimationCurve(k0, k1, k2, k3);
		Start(t.gameObject, s => t.localEulerAngles = new Vector3(c.Evaluate(s), t.localEulerAngles.y, t.localEulerAngles.z))
			.CreateEnd(k3.time, AniEndAction.destroyScript, null);
	}

	/// <summary>
	/// target is a TextMesh or a Material; a material's animation runs on an object of its own,
	/// removed at the end.
	/// </summary>
	public static void Alpha_AniCurve(object target, Keyframe k0, Keyframe k1, Keyframe k2, Keyframe k3)
	{
		AnimationCurve c = new AnimationCurve(k0, k1, k2, k3);
		TextMesh text = target as TextMesh;
		if (text != null)
		{
			Start(text.gameObject, s => text.color = new Color(text.color.r, text.color.g, text.color.b, c.Evaluate(s)))
				.CreateEnd(k3.time, AniEndAction.destroyScript, null);
			return;
		}
		Material mat = (Material)target;
		Start(new GameObject("Alpha_AniCurve"), s => Ani.SetAlpha(mat, c.Evaluate(s)))
			.CreateEnd(k3.time, AniEndAction.destroyGO, null);
	}

	/// <summary>
	/// Fades the renderers of ts from their alphas to alpha over time, at a steady rate.
	/// </summary>
	public static Ani ColorOnce_ConstVelocity(Transform[] ts, float alpha, float time)
	{
		float[] from = Array.ConvertAll(ts, t => Ani.GetAlpha(t.renderer));
		return Start(ts[0].gameObject, s =>
		{
			for (int i = 0; i < ts.Length; i++)
				if (ts[i] != null)
					Ani.SetAlpha(ts[i].renderer, Mathf.Lerp(from[i], alpha, s / time));
		});
	}

	public static Ani ColorOnce_ConstVelocity(Transform t, float alpha, float time)
	{
		return ColorOnce_ConstVelocity(new Transform[] { t }, alpha, time);
	}

	/// <summary>
	/// Changes the renderer's alpha by velocity per second, kept within 0 and 1.
	/// </summary>
	public static Ani ColorOnce_ConstVelocity(Transform t, float velocity)
	{
		float from = Ani.GetAlpha(t.renderer);
		return Start(t.gameObject, s => Ani.SetAlpha(t.renderer, Mathf.Clamp01(from + velocity * s)));
	}

	/// <summary>
	/// Turns the local rotation at angularVelocity (degrees per second about each axis).
	/// </summary>
	public static Ani RotateOnce_ConstVelocity(Transform t, Vector3 angularVelocity)
	{
		Quaternion start = t.localRotation;
		return Start(t.gameObject, s => t.localRotation = start * Quaternion.Euler(angularVelocity * s));
	}
}
