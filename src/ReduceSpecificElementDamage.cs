/// <summary>
/// Scales damage the player takes from enemies of one element, e.g. 0.7 turns 100 into 70. The
/// other damage-taken skills build on this one and override Rate.
/// </summary>
public class ReduceSpecificElementDamage : PassiveSkill2
{
	protected readonly int _element;
	protected readonly float _damagePercent;
	protected PlayerMonsterInstance _caster;

	public ReduceSpecificElementDamage(int element, float damagePercent)
	{
		_element = element;
		_damagePercent = damagePercent;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_caster = caster;
		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
	}

	protected virtual float Rate(int element)
	{
		return element == _element ? _damagePercent : 1f;
	}

	void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int damageType, bool ignorePercent, bool ignoreConstant, bool isTesting)
	{
		if (IgnoreDamageType.IsIgnoreReduceDamageForPassiveSkill(damageType))
			return;
		float rate = Rate(element);
		if (rate == 1f)
			return;
		// A test pass only predicts the damage, so it plays nothing and does not mark the skill.
		if (!isTesting)
		{
			_caster.UsePassiveSkill();
			AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
		}
		damage *= rate;
	}
}
