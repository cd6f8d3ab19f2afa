/// <summary>
/// Scales the damage enemies deal to the team while the condition holds; 0.5 halves it. Damage
/// flagged to ignore active-skill reduction passes unchanged.
/// </summary>
public class SO_PlayerDamageTakenRate : SkillOutcome
{
	readonly float _rate;

	public SO_PlayerDamageTakenRate(float rate)
	{
		_rate = rate;
	}

	protected override void _Activate()
	{
		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
		Labyrinth.CalculateDisplayKiller();
	}

	protected override void _DeActivate()
	{
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
		Labyrinth.CalculateDisplayKiller();
	}

	void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		if (IgnoreDamageType.IsIgnoreReduceDamageForActiveSkill(ignoreReduceDamage) || !_isValidDelegate())
			return;
		if (!isTesting)
			AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
		damage = damage * _rate;
	}
}
