/// <summary>
/// While the erased-bomb freeze lasts every enemy hit on the player deals double.
/// </summary>
public class SO_DamagePlayerBombBoss : SO_HaveErasedBombGemBoss
{
	protected override void _FreezeAction()
	{
		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
	}

	protected override void _UnFreezeAction()
	{
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
	}

	void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		if (!ignoreIncreaseDamage)
			damage *= 2f;
	}
}
