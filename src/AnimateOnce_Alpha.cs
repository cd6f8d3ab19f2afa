using UnityEngine;

/// <summary>
/// Fades the renderer's alpha from where it is to alpha over duration.
/// </summary>
public class AnimateOnce_Alpha : Ani
{
	private float from, to, duration;

	public AnimateOnce_Alpha init(float alpha, float duration, AniEndAction endAction = AniEndAction.doNothing, VoidDelegateT endDelegate = null)
	{
		from = GetAlpha(renderer);
		to = alpha;
		this.duration = duration;
		Begin(duration, endAction, endDelegate);
		return this;
	}

	protected override void Animate()
	{
		SetAlpha(renderer, Mathf.Lerp(from, to, time / duration));
	}
}
