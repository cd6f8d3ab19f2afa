/// <summary>
/// This enemy takes at most 1 per hit, except in the round that follows its attack.
/// </summary>
public class BlockDamageUntilAttack : BossRuleEA
{
	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		// Still 1 after this round's end, so the next player round can hurt it.
		counter = 2;
	}

	protected override void Round()
	{
		if (counter > 0)
			counter--;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return counter > 0;
	}
}
