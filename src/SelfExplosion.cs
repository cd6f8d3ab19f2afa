/// <summary>
/// When its countdown ends the enemy explodes instead of attacking: the player takes damage, or
/// the enemy's own HP when hpAsDamage, through the player's defence unless ignoreDefence. With
/// dieAfterExplosion it dies from it; with explodeOnDeath it also explodes when killed. A positive
/// attackRound sets its countdown.
/// </summary>
public class SelfExplosion : BossRuleEA
{
	readonly float _damage;
	readonly bool _dieAfterExplosion;
	readonly bool _ignoreDefence;
	readonly bool _explodeOnDeath;
	readonly int _attackRound;
	readonly bool _hpAsDamage;
	bool exploded;

	public SelfExplosion(float damage, bool dieAfterExplosion, bool ignoreDefence, bool explodeOnDeath, int attackRound, bool hpAsDamage)
	{
		enemyAttributeType = EnemyAttributeType.selfExplosion;
		_damage = damage;
		_dieAfterExplosion = dieAfterExplosion;
		_ignoreDefence = ignoreDefence;
		_explodeOnDeath = explodeOnDeath;
		_attackRound = attackRound;
		_hpAsDamage = hpAsDamage;
	}

	protected override void _Activate()
	{
		base._Activate();
		if (_attackRound > 0)
			SetAttackRound(_attackRound);
	}

	void Explode()
	{
		HurtPlayer(_hpAsDamage ? UnityEngine.Mathf.Max(_enemyInstance.mData.mCurrentHP, 0f) : _damage, _ignoreDefence);
	}

	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		enemyStillPerformAttack = false;
		Explode();
		exploded = _dieAfterExplosion;
		if (_dieAfterExplosion)
			HurtSelf(_enemyInstance.mData.mCurrentHP);
	}

	protected override void Died()
	{
		if (_explodeOnDeath && !exploded)
			Explode();
	}
}
