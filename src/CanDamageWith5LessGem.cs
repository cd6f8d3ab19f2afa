/// <summary>
/// Gem attacks damage this enemy only in an element erased this round in a group of fewer than
/// five gems. Skill hits pass.
/// </summary>
public class CanDamageWith5LessGem : CanDamageWith5MoreGem
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !IsNormalAttack(attackType) || lessThanFive[element];
	}
}
