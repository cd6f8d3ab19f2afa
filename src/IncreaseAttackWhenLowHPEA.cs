/// <summary>
/// Below a share of its maximum HP the enemy's attack is multiplied: below hpShares[i] by
/// factors[i], the first match counting, at most maxDamage when that is positive. The single
/// share form doubles the attack and, with attackEveryRound, attacks every round while low. With
/// keepOnceLow the rise stays after healing.
/// </summary>
public class IncreaseAttackWhenLowHPEA : BossRuleEA
{
	readonly float[] _hpShares;
	readonly float[] _factors;
	readonly float _maxDamage;
	readonly bool _keepOnceLow;
	readonly bool _attackEveryRound;

	public IncreaseAttackWhenLowHPEA(bool attackEveryRound, float hpShare, bool keepOnceLow)
		: this(new float[] { hpShare }, new float[] { 2f }, -1f, keepOnceLow)
	{
		_attackEveryRound = attackEveryRound;
	}

	protected IncreaseAttackWhenLowHPEA(float[] hpShares, float[] factors, float maxDamage, bool keepOnceLow)
	{
		_hpShares = hpShares;
		_factors = factors;
		_maxDamage = maxDamage;
		_keepOnceLow = keepOnceLow;
	}

	protected virtual float Factor(float hpShare)
	{
		for (int i = 0; i < _hpShares.Length; i++)
			if (hpShare < _hpShares[i])
				return _factors[i];
		return 1f;
	}

	protected override float AttackFactor()
	{
		float share = _enemyInstance.mData.GetHPRatio();
		if (_keepOnceLow)
		{
			// counter keeps the lowest share seen, in thousandths; 0 means none yet.
			if (counter > 0)
				share = UnityEngine.Mathf.Min(share, counter / 1000f);
			counter = UnityEngine.Mathf.Max(1, (int)(share * 1000f));
		}
		float factor = Factor(share);
		if (_maxDamage > 0)
			factor = UnityEngine.Mathf.Min(factor, _maxDamage / _enemyInstance.mData.mAttack);
		return factor;
	}

	protected override void Round()
	{
		if (_attackEveryRound && Factor(_enemyInstance.mData.GetHPRatio()) > 1f && _enemyInstance.mData.mReadyRound > 1)
		{
			_enemyInstance.mData.mReadyRound = 1;
			_enemyInstance.UpdateRoundDisplay();
		}
	}
}
