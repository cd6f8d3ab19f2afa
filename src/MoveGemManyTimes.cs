/// <summary>
/// The gems may be picked up numMove times in a round while time is left; the move ends when the
/// finger leaves the board after the last pick-up. Leader and helper with this group count once.
/// </summary>
public class MoveGemManyTimes : PassiveSkill2
{
	readonly int _numMove;
	int _movesThisRound;

	public MoveGemManyTimes(int numMove)
	{
		_numMove = numMove;
		groupId = GroupId.MoveGem2Time;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		if (AlreadyHaveThisGroupID(true))
			return;
		SkillInstance.fingerDownEvent += FingerDownFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		EndWholeRoundFunc();
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		AlreadyHaveThisGroupID(false);
		SkillInstance.fingerDownEvent -= FingerDownFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		Puzzle.protectedData.isFreeToMoveWithinTime = false;
	}

	void FingerDownFunc(int xIndex, int yIndex)
	{
		_movesThisRound++;
		if (_movesThisRound >= _numMove)
			Puzzle.protectedData.isFreeToMoveWithinTime = false;
	}

	void EndWholeRoundFunc()
	{
		_movesThisRound = 0;
		Puzzle.protectedData.isFreeToMoveWithinTime = true;
	}
}
