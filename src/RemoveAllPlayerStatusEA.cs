/// <summary>
/// Each attack of the enemy ends every status on the player.
/// </summary>
public class RemoveAllPlayerStatusEA : BossRuleEA
{
	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		Labyrinth.DeActivateAllStatus(false);
	}
}
