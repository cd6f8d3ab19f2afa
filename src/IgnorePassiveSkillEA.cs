/// <summary>
/// Damage dealt by the player's passive skills does not hurt this enemy.
/// </summary>
public class IgnorePassiveSkillEA : BossRuleEA
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !AttackType.IsPassiveSkillDamage(attackType);
	}
}
