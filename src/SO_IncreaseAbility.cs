/// <summary>
/// Multiplies the attack, recover and HP of the chosen team members. Attack is raised each attack
/// while the condition holds; recover and HP for as long as the outcome is on.
/// </summary>
public class SO_IncreaseAbility : PlayerMonsterSkillOutcome
{
	readonly float _attack;
	readonly float _recover;
	readonly float _hp;

	public SO_IncreaseAbility(PlayerMonsterGetType type, int[] args, float attack, float recover, float hp) : base(type, args)
	{
		_attack = attack;
		_recover = recover;
		_hp = hp;
	}

	protected override void _Activate()
	{
		Set(_caster);
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		foreach (PlayerMonsterInstance member in availablePlayerMonsterInstance)
		{
			member.mData.mRecoverMultiplier *= _recover;
			member.mData.mHPMultiplierManager.Multiply(_hp, this);
		}
		if (_hp != 1f)
			PlayerData.ReInitMaxHP();
	}

	protected override void _DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		foreach (PlayerMonsterInstance member in availablePlayerMonsterInstance)
		{
			member.mData.mRecoverMultiplier /= _recover;
			member.mData.mHPMultiplierManager.Remove(this);
		}
		if (_hp != 1f)
			PlayerData.ReInitMaxHP();
	}

	void PerformPlayerAttackFunc()
	{
		if (_attack == 1f || !_isValidDelegate())
			return;
		int[] members = new int[availablePlayerMonsterInstance.Length];
		for (int i = 0; i < members.Length; i++)
			members[i] = availablePlayerMonsterInstance[i].arrayIndex;
		SkillInstance.MultiplyPlayerDamageBeforeAttack(_attack, members, _caster);
	}
}
