/// <summary>
/// While it lasts, enemy-status skills and extra rounds are blocked, and the top of the screen is
/// blocked from the start of each move to the end of the round.
/// </summary>
public class FreeMoveGem_Status : PlayerStatus
{
	public FreeMoveGem_Status(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance)
	{
		turnLeft = numOfTurn;
		this.id = id;
		_playerMonsterInstance = playerMonsterInstance;
	}

	/// <summary>
	/// Reads the values Save writes after 50, in the same order: turnLeft, id, then the owner's
	/// arrayIndex into Labyrinth.LevelPlayerMonster; C# evaluates the arguments left to right, so
	/// each read moves the counter on once.
	/// </summary>
	public FreeMoveGem_Status(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter++], saveArray[saveArrayCounter++], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]])
	{
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON154;
		grouping = 250;
		Puzzle.protectedData.isFreeToMoveWithinTime = true;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		SkillInstance.startMoveGemEvent += StartMoveGemFunc;
		// These counters are raised here and lowered in DeActivate, so every Activate must be
		// matched by exactly one DeActivate.
		EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill++;
		Puzzle.blockExtraRound++;
	}

	public override void DeActivate()
	{
		Puzzle.protectedData.isFreeToMoveWithinTime = false;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		SkillInstance.startMoveGemEvent -= StartMoveGemFunc;
		EnemyStatusActiveSkill.blockedEnemyStatusActiveSkill--;
		Puzzle.blockExtraRound--;
		SkillInstance.RemoveTopPartBlock(this);
	}

	void StartMoveGemFunc()
	{
		SkillInstance.AddTopPartBlock(this);
	}

	void EndWholeRoundFunc()
	{
		// The round's end turns free moving back on and lifts the block that StartMoveGemFunc laid
		// at the start of the move.
		Puzzle.protectedData.isFreeToMoveWithinTime = true;
		SkillInstance.RemoveTopPartBlock(this);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// Changing the order or count of these values breaks the restore constructor.
		saveArray[saveArrayCounter++] = 50;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
	}
}
