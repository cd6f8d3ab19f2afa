using UnityEngine;

/// <summary>
/// Moves the object through positions, one period per step, until duration (negative: until
/// stopped).
/// </summary>
public class Animate_Transform : Ani
{
	private Vector3[] positions;
	private float period;
	private CurveMode curveMode;

	public void Init(Vector3[] positions, float period, CurveMode curveMode, int duration, AniEndAction endAction, VoidDelegateT endDelegate)
	{
		this.positions = positions;
		this.period = period;
		this.curveMode = curveMode;
		Begin(duration, endAction, endDelegate);
	}

	protected override void Animate()
	{
		int from, to;
		float f = Cycle(period, positions.Length, curveMode, out from, out to);
		transform.position = Vector3.Lerp(positions[from], positions[to], f);
	}
}
