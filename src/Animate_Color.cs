using UnityEngine;

/// <summary>
/// Runs the material colour through colors, one period per step, until duration (negative: until
/// stopped). animateId 0 colours this object's renderer, 1 every renderer under it.
/// </summary>
public class Animate_Color : Ani
{
	private Color[] colors;
	private float period;
	private CurveMode curveMode;
	private int animateId;

	public Animate_Color init(Color[] colors, float period, CurveMode curveMode, float duration, AniEndAction endAction, VoidDelegateT endDelegate = null, int animateId = 0)
	{
		this.colors = colors;
		this.curveMode = curveMode;
		this.animateId = animateId;
		reInit(period, duration, endAction, endDelegate);
		return this;
	}

	/// <summary>
	/// Runs the same colours again with a new period and duration.
	/// </summary>
	public void reInit(float period, float duration, AniEndAction endAction, VoidDelegateT endDelegate)
	{
		this.period = period;
		Begin(duration, endAction, endDelegate);
	}

	protected override void Animate()
	{
		int from, to;
		float f = Cycle(period, colors.Length, curveMode, out from, out to);
		Color c = Color.Lerp(colors[from], colors[to], f);
		foreach (Renderer r in animateId == 0 ? GetComponents<Renderer>() : GetComponentsInChildren<Renderer>())
			r.material.color = c;
	}
}
