/// <summary>
/// The enemy's attack deals hpShare of the player's current HP, or of its maximum HP with
/// ofMaxHP. A positive attackRound sets the enemy's countdown.
/// </summary>
public class HPPercentAttackEA : BossRuleEA
{
	readonly float _hpShare;
	readonly int _attackRound;
	readonly bool _ofMaxHP;

	public HPPercentAttackEA(float hpShare, int attackRound, bool ofMaxHP)
	{
		_hpShare = hpShare;
		_attackRound = attackRound;
		_ofMaxHP = ofMaxHP;
	}

	protected override void _Activate()
	{
		base._Activate();
		if (_attackRound > 0)
			SetAttackRound(_attackRound);
	}

	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		float damage = _hpShare * (_ofMaxHP ? PlayerData.mMaxHP : PlayerData.mCurrentHP);
		if (overrideDamage < damage)
			overrideDamage = damage;
	}
}
