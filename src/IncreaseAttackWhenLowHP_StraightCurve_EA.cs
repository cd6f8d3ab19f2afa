/// <summary>
/// The enemy's attack rises in a straight line from 1 times at full HP to maxFactor times at
/// minHPShare of its HP and below.
/// </summary>
public class IncreaseAttackWhenLowHP_StraightCurve_EA : IncreaseAttackWhenLowHPEA
{
	readonly float _maxFactor;
	readonly float _minHPShare;

	public IncreaseAttackWhenLowHP_StraightCurve_EA(float maxFactor, float minHPShare)
		: base(new float[0], new float[0], -1f, false)
	{
		_maxFactor = maxFactor;
		_minHPShare = minHPShare;
	}

	protected override float Factor(float hpShare)
	{
		return 1f + (_maxFactor - 1f) * UnityEngine.Mathf.Clamp01((1f - hpShare) / (1f - _minHPShare));
	}
}
