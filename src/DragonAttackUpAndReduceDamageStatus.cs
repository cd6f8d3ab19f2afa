/// <summary>
/// Saved as type 36 in the skill's reduce mode and 27 otherwise; both rebuild this class.
/// </summary>
public class DragonAttackUpAndReduceDamageStatus : PlayerStatus
{
	/// <summary>
	/// Looked up by id in Activate; every other member reads the skill's settings through it, so
	/// Activate must run before any of them.
	/// </summary>
	DragonAttackUpAndReduceDamage skill;

	public DragonAttackUpAndReduceDamageStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Reads turns left, skill id and the caster's team index, in the order Save writes them after
	/// its tag.
	/// </summary>
	public DragonAttackUpAndReduceDamageStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<DragonAttackUpAndReduceDamage>(id);
		// The reduce and attack modes get different icons, matching the two save tags.
		iconIndex = skill._reduceMode ? IconIndex.ICON028 : IconIndex.ICON027;
		grouping = skill._grouping;
		PlayerData.managedAttributeChange.Activate(ActivateAttackDelegate, DeActivateAttackDelegate, 2, this);
		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		Labyrinth.CalculateDisplayKiller();
	}

	public override void DeActivate()
	{
		PlayerData.managedAttributeChange.DeActivate(this);
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		Labyrinth.CalculateDisplayKiller();
	}

	/// <summary>
	/// Looks the race members up again on each call, so the attack add, its removal and the damage
	/// cut all follow the team as it is at that moment.
	/// </summary>
	PlayerMonsterInstance[] Members()
	{
		return SkillInstance.GetPlayerMonstersByRace(new int[] { skill._race });
	}

	void ActivateAttackDelegate()
	{
		foreach (PlayerMonsterInstance member in Members())
			member.mData.mAttackManager.Add(skill._attackAdd, this);
	}

	void DeActivateAttackDelegate()
	{
		foreach (PlayerMonsterInstance member in Members())
			member.mData.mAttackManager.Remove(this);
	}

	void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		if (IgnoreDamageType.IsIgnoreReduceDamageForActiveSkill(ignoreReduceDamage))
			return;
		// Each race member cuts the damage taken by the same share. With 0.2 per member and three
		// members, 1 - 0.6 = 0.4, so 100 damage becomes 40. With six members, 1 - 1.2 is held at 0
		// rather than going negative. In reduce mode, value then multiplies what is left.
		damage = damage * UnityEngine.Mathf.Max(0f, 1f - skill._reducePerMember * Members().Length);
		if (skill._reduceMode && skill.ValueApplies())
			damage = damage * skill._value;
	}

	void PerformPlayerAttackFunc()
	{
		// In attack mode, value multiplies the race members' damage instead of the damage taken.
		if (!skill._reduceMode && skill.ValueApplies())
			SkillInstance.MultiplyPlayerRaceDamageBeforeAttack(skill._value, _playerMonsterInstance, skill._race);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// The tag tells the loader which mode was saved; both tags rebuild this class, which takes
		// the mode from the skill again.
		saveArray[saveArrayCounter++] = skill._reduceMode ? 36 : 27;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
