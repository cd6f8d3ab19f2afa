/// <summary>
/// A hit that would kill this enemy while its HP is at least hpShare of its maximum leaves it at
/// 1 HP. With recover it also heals recoverPercent percent of its maximum HP each round.
/// </summary>
public class CanSurviveWhenHPOverEA : BossRuleEA
{
	readonly float _hpShare;
	readonly bool _recover;
	readonly float _recoverPercent;

	public CanSurviveWhenHPOverEA(float hpShare, bool recover, float recoverPercent)
	{
		_hpShare = hpShare;
		_recover = recover;
		_recoverPercent = recoverPercent;
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		float hp = _enemyInstance.mData.mCurrentHP;
		if (damage >= hp && hp >= _hpShare * _enemyInstance.mData.mMaxHP)
			return hp - 1f;
		return damage;
	}

	protected override void Round()
	{
		if (_recover)
			_enemyInstance.Heal(_recoverPercent / 100f * _enemyInstance.mData.mMaxHP);
	}
}
