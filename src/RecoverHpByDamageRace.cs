/// <summary>
/// The team heals damageRatio of the damage its monsters of one race deal, at most maxHPRatio of
/// its maximum HP per round. Skill damage outside the gem round counts only with
/// includeSkillDamage; healEachHit heals at every hit, otherwise once when the attack is over.
/// Leader and helper with this group heal once.
/// </summary>
public class RecoverHpByDamageRace : PassiveSkill2
{
	readonly int _race;
	readonly float _damageRatio;
	readonly float _maxHPRatio;
	readonly bool _includeSkillDamage;
	readonly bool _healEachHit;
	float _healedThisRound;
	float _toHeal;

	public RecoverHpByDamageRace(int race, float damageRatio, float maxHPRatio, bool includeSkillDamage, bool healEachHit)
	{
		_race = race;
		_damageRatio = damageRatio;
		_maxHPRatio = maxHPRatio;
		_includeSkillDamage = includeSkillDamage;
		_healEachHit = healEachHit;
		groupId = GroupId.RecoverHpByDamageRace;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		if (AlreadyHaveThisGroupID(true))
			return;
		SkillInstance.getHurtDamageEvent += GetHurtDamageFunc;
		SkillInstance.finishDamageEnemyEvent += FinishDamageEnemyFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		AlreadyHaveThisGroupID(false);
		SkillInstance.getHurtDamageEvent -= GetHurtDamageFunc;
		SkillInstance.finishDamageEnemyEvent -= FinishDamageEnemyFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	void GetHurtDamageFunc(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType)
	{
		if (attacker == null || !attacker.mData.IsRace(_race) || !(_includeSkillDamage || Puzzle.duringPuzzleRound))
			return;
		float heal = UnityEngine.Mathf.Min(damage * _damageRatio, PlayerData.mMaxHP * _maxHPRatio - _healedThisRound);
		if (heal <= 0)
			return;
		_healedThisRound += heal;
		_toHeal += heal;
		if (_healEachHit)
			Heal();
	}

	void FinishDamageEnemyFunc(ref float delayTime)
	{
		Heal();
	}

	void Heal()
	{
		if (_toHeal > 0)
			Labyrinth.instance.HealPlayer((int)_toHeal, false);
		_toHeal = 0;
	}

	void EndWholeRoundFunc()
	{
		Heal();
		_healedThisRound = 0;
	}
}
