/// <summary>
/// Scales the gem-moving time by timeRate; the whole team's attack starts at maxPercent and loses
/// perSecond for each second spent moving, never below 1. Example: 3 - 0.3 x 2.5 s = 2.25.
/// </summary>
public class DecreaseTimeAddAttackV2 : DecreaseTimeAddAttack
{
	readonly float _perSecond;

	public DecreaseTimeAddAttackV2(float timeRate, float maxPercent, float perSecond) : base(timeRate, maxPercent, 1f)
	{
		_perSecond = perSecond;
	}

	protected override float AttackRate()
	{
		return UnityEngine.Mathf.Max(1f, _percent - _perSecond * _usedTime);
	}
}
