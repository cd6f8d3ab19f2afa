/// <summary>
/// Status of ChangePuzzleGemEveryRoundAS. At the start of each enemy round it turns up to the
/// skill's numToBeChanged random gems of fromElement into toElement. The skill is looked up by id
/// in Activate, which therefore has to run before the round handler. Save writes tag 65, the rounds
/// left, the id and the caster's index, and the load constructor reads the last three back in that
/// order.
/// </summary>
public class ChangePuzzleGemEveryRoundStatus : PlayerStatus
{
	ChangePuzzleGemEveryRoundAS skill;

	public ChangePuzzleGemEveryRoundStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	public ChangePuzzleGemEveryRoundStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		skill = MultiActiveSkill.GetSkill<ChangePuzzleGemEveryRoundAS>(id);
		iconIndex = IconIndex.ICON162;
		grouping = skill._grouping;
		SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
	}

	public override void DeActivate()
	{
		SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
	}

	/// <summary>
	/// The status ends early once no gem of fromElement is left.
	/// </summary>
	void StartProcessEnemyRoundFunc()
	{
		int[] gem = SkillInstance.GetGemIndexOfElement(skill._fromElement, true);
		// With 3 to change and 2 gems left, 2 change; with none left, the status is flagged to end
		// instead.
		int changeNum = UnityEngine.Mathf.Min(skill._numToBeChanged, gem.Length);
		if (changeNum == 0)
		{
			forceEndStatus = true;
			return;
		}
		Puzzle.SkillChangeElement(RandLib.Shuffle(gem, gem.Length, changeNum, 4), skill._toElement, false, changeNum, 4);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 65;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
