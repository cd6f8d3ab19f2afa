/// <summary>
/// Started by its BombGemV2EA: while any bomb lies on the board the boss takes at most 1 per hit.
/// </summary>
public class SO_LuciferBoss : SkillOutcome
{
	BombGemV2EA bossSkill;

	protected override void _Activate()
	{
		bossSkill = _enemyAttribute as BombGemV2EA;
		SkillInstance.alterToEnemyDamageAfterDefenceEvent += AlterToEnemyDamageAfterDefenceFunc;
	}

	protected override void _DeActivate()
	{
		SkillInstance.alterToEnemyDamageAfterDefenceEvent -= AlterToEnemyDamageAfterDefenceFunc;
	}

	void AlterToEnemyDamageAfterDefenceFunc(PlayerMonsterInstance attacker, ref float damage, ref float oDamage, int element, EnemyInstance enemyInstance, bool isTesting, int attackType)
	{
		if (enemyInstance == _enemyInstance && bossSkill != null && bossSkill.GetNumGemWithBomb() > 0 && damage > 1f)
			damage = 1f;
	}
}
