/// <summary>
/// The enemy's first attack poisons the player: from then on the player loses poisonShare of its
/// maximum HP each round, or poisonShare of the enemy's attack with ofAttack, while the enemy
/// lives. counter records the poisoning.
/// </summary>
public class PoisonEA : BossRuleEA
{
	readonly float _poisonShare;
	readonly bool _ofAttack;

	public PoisonEA(float poisonShare, bool ofAttack)
	{
		enemyAttributeType = EnemyAttributeType.poison;
		_poisonShare = poisonShare;
		_ofAttack = ofAttack;
	}

	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		counter = 1;
	}

	protected override void Round()
	{
		if (counter > 0 && !Blocked && PlayerData.mCurrentHP > 0)
			HurtPlayer(_poisonShare * (_ofAttack ? _enemyInstance.mData.mAttack : PlayerData.mMaxHP), true);
	}
}
