/// <summary>
/// While any other enemy of the battle zone is alive, this one takes at most 1 per hit.
/// </summary>
public class CannotDamageIfHasChild : BossRuleEA
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !OtherEnemyAlive();
	}
}
