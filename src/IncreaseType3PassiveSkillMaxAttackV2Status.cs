/// <summary>
/// Raises by increaseNum the gem cap of the leader's and helper's gem-eating passives of the
/// element, and takes it back when it ends.
/// </summary>
public class IncreaseType3PassiveSkillMaxAttackV2Status : PlayerStatus
{
	readonly int _element;
	readonly int _increaseNum;

	public IncreaseType3PassiveSkillMaxAttackV2Status(int element, int increaseNum, int numOfTurn, int id, int canCombineNumIn, PlayerMonsterInstance playerMonsterInstance)
	{
		_element = element;
		_increaseNum = increaseNum;
		turnLeft = numOfTurn;
		this.id = id;
		canCombineNum = canCombineNumIn;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Reads element, increaseNum, turnLeft, id, then the caster's index, as Save wrote them after
	/// tag 49; canCombineNum is not saved and comes back as 0.
	/// </summary>
	public IncreaseType3PassiveSkillMaxAttackV2Status(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], 0, Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON153;
		// Each element gets its own group.
		grouping = 37 + _element;
		RaiseCap(_increaseNum);
	}

	public override void DeActivate()
	{
		// Takes back exactly what Activate added: a cap of 10 raised by 5 is 15 while active and
		// 10 again after.
		RaiseCap(-_increaseNum);
	}

	void RaiseCap(int increase)
	{
		// Both the leader's and the helper's passives are checked, and each that is a gem-eating
		// passive of this element is raised; anything else, null included, fails the cast and is
		// skipped.
		foreach (PassiveSkill2 passive in new PassiveSkill2[] { Labyrinth.leaderPassiveSkill, Labyrinth.helperPassiveSkill })
		{
			AddElementAttackBaseOnNumGemAte_PS gemEating = passive as AddElementAttackBaseOnNumGemAte_PS;
			if (gemEating != null && gemEating._element == _element)
				gemEating._numEatenUntilMax += increase;
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// The tag is written as a literal; the order after it must match the save-array
		// constructor.
		saveArray[saveArrayCounter++] = 49;
		saveArray[saveArrayCounter++] = _element;
		saveArray[saveArrayCounter++] = _increaseNum;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
