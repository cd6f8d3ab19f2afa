/// <summary>
/// While active, multiplies damage from enemies whose type is in the skill's race list by the
/// skill's rate, unless the damage flags ignore reductions from active skills. Activate fetches the
/// skill by id. Both switches recompute the displayed killer. Save writes tag 41, turnLeft, id and
/// the caster's index.
/// </summary>
public class ReduceDragonDamage_PlayerStatus : PlayerStatus
{
	ReduceDragonDamage_AS skill;

	public ReduceDragonDamage_PlayerStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Arguments are evaluated left to right, so the three values are read in the order Save writes
	/// them after the tag.
	/// </summary>
	public ReduceDragonDamage_PlayerStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<ReduceDragonDamage_AS>(id);
		iconIndex = IconIndex.ICON028;
		grouping = skill._grouping;
		SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
		Labyrinth.CalculateDisplayKiller();
	}

	public override void DeActivate()
	{
		SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
		Labyrinth.CalculateDisplayKiller();
	}

	void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		// Damage with no enemy is left alone. At rate 0.5, a hit of 1000 from a listed race
		// becomes 500.
		if (enemyInstance != null && !IgnoreDamageType.IsIgnoreReduceDamageForActiveSkill(ignoreReduceDamage)
		    && System.Array.IndexOf(skill._races, (int)enemyInstance.mData.mData.type) != -1)
			damage = damage * skill._rate;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 41;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
