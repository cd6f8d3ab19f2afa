/// <summary>
/// A hit's attackType is a set of these bits; EnemyInstance.Hurt defaults to an active-skill hit.
/// </summary>
public static class AttackType
{
	const int NORMAL_ATTACK = 4;
	const int ACTIVE_SKILL = 8;
	const int PASSIVE_SKILL = 16;

	public static bool IsAttackType(int type, int attackType)
	{
		return (attackType & type) != 0;
	}

	public static bool IsActiveSkillDamage(int attackType)
	{
		return IsAttackType(ACTIVE_SKILL, attackType);
	}

	public static bool IsPassiveSkillDamage(int attackType)
	{
		return IsAttackType(PASSIVE_SKILL, attackType);
	}
}
