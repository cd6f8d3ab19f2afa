/// <summary>
/// Runs the renderer's alpha through alphas, one period per step, until duration (negative: until
/// stopped).
/// </summary>
public class Animate_Alpha : Ani
{
	private float[] alphas;
	private float period;
	private CurveMode curveMode;

	public void init(float[] alphas, float period, CurveMode curveMode, float duration, AniEndAction endAction, VoidDelegateT endDelegate)
	{
		this.alphas = alphas;
		this.period = period;
		this.curveMode = curveMode;
		Begin(duration, endAction, endDelegate);
	}

	protected override void Animate()
	{
		int from, to;
		float f = Cycle(period, alphas.Length, curveMode, out from, out to);
		SetAlpha(renderer, UnityEngine.Mathf.Lerp(alphas[from], alphas[to], f));
	}
}
