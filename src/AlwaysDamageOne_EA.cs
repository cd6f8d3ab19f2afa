/// <summary>
/// Every hit on this enemy deals exactly 1, whatever it would have dealt.
/// </summary>
public class AlwaysDamageOne_EA : BossRuleEA
{
	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		return 1f;
	}
}
