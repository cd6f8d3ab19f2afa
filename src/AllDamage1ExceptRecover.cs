/// <summary>
/// Every hit on this enemy deals at most 1, except hits of the recover (heart) element.
/// </summary>
public class AllDamage1ExceptRecover : BossRuleEA
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return element == Element.HEART;
	}
}
