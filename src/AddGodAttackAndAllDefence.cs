/// <summary>
/// Multiplies the attack of one race's team monsters and scales damage taken from every element by
/// damagePercent.
/// </summary>
public class AddGodAttackAndAllDefence : ReduceSpecificElementDamage
{
	readonly int _race;
	readonly float _attackPercent;

	public AddGodAttackAndAllDefence(int race, float attackPercent, float damagePercent) : base(0, damagePercent)
	{
		_race = race;
		_attackPercent = attackPercent;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	protected override float Rate(int element)
	{
		return _damagePercent;
	}

	void PerformPlayerAttackFunc()
	{
		SkillInstance.MultiplyPlayerRaceDamageBeforeAttack(_attackPercent, _caster, _race);
	}
}
