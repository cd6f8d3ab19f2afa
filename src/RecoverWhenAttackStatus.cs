/// <summary>
/// For its rounds, adds up percent of each hit the team deals in the puzzle round and heals that
/// sum through AddBlood.Heal just before the whole round ends. Activate reads percent and grouping
/// from the skill found by id. Save writes tag 13, then turnLeft, id and the caster's index.
/// </summary>
public class RecoverWhenAttackStatus : PlayerStatus
{
	float percent;
	float heal;

	public RecoverWhenAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// C# evaluates arguments left to right, so turnLeft, id and the caster's index are read in the
	/// order Save writes them after the tag.
	/// </summary>
	public RecoverWhenAttackStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		RecoverWhenAttack skill = MultiActiveSkill.GetSkill<RecoverWhenAttack>(id);
		iconIndex = IconIndex.ICON012;
		grouping = skill._grouping;
		percent = skill._percent;
		SkillInstance.getHurtDamageEvent += GetHurtDamageFunc;
		SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.getHurtDamageEvent -= GetHurtDamageFunc;
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
	}

	void GetHurtDamageFunc(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType)
	{
		// Hits with no attacker, or outside the puzzle round, add nothing.
		if (attacker != null && Puzzle.duringPuzzleRound)
			heal += damage * percent;
	}

	void BeforeEndWholeRoundFunc()
	{
		if (heal > 0)
			AddBlood.Heal(heal);
		// Resetting after each heal keeps one round's damage from being healed again in the next
		// round.
		heal = 0;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 13;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
