/// <summary>
/// Damage dealt by team monsters of one element is multiplied by percent, or by betterPercent
/// against enemies of the element it beats.
/// </summary>
public class BetterElementAttackUPPS : PassiveSkill2
{
	readonly int _element;
	readonly float _percent;
	readonly float _betterPercent;

	public BetterElementAttackUPPS(int element, float percent, float betterPercent)
	{
		_element = element;
		_percent = percent;
		_betterPercent = betterPercent;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		SkillInstance.alterToEnemyDamageEvent += AlterToEnemyDamageFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		SkillInstance.alterToEnemyDamageEvent -= AlterToEnemyDamageFunc;
	}

	void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
	{
		if (attacker == null || attacker.mData.mElement != _element)
			return;
		damage *= Element.IsBetterThan(element, enemyInstance.mData.mElement) ? _betterPercent : _percent;
	}
}
