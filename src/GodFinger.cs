/// <summary>
/// For the next round with a move: the move time becomes moveTime seconds (none when negative),
/// gems move freely within it when freeMove is set, and the outcome runs under its condition.
/// Subclasses stretch it over more rounds through _numOfRound.
/// </summary>
public class GodFinger : ActiveSkill
{
	protected readonly float _moveTime;
	readonly bool _freeMove;
	readonly SkillOutcome _skillOutcome;
	readonly SkillCondition _skillCondition;
	protected int _numOfRound = 1;
	int roundLeft;

	public GodFinger(float moveTime, bool freeMove, SkillOutcome skillOutcome, SkillCondition skillCondition)
	{
		_moveTime = moveTime;
		_freeMove = freeMove;
		_skillOutcome = skillOutcome;
		_skillCondition = skillCondition;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		roundLeft = _numOfRound;
		Begin(playerMonster);
	}

	void Begin(PlayerMonsterInstance caster)
	{
		if (_moveTime > 0)
			Puzzle.AddChangePuzzleTimeFunc(ChangeTimeFunc, 1);
		if (_freeMove)
			Puzzle.protectedData.isFreeToMoveWithinTime = true;
		if (_skillOutcome != null)
			_skillOutcome.Activate(_skillCondition, caster);
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
	}

	protected virtual void ChangeTimeFunc()
	{
		Puzzle.protectedData.timeBarCountDownTime = _moveTime;
	}

	void EndWholeRoundFunc()
	{
		if (!Puzzle.protectedData.haveMoved || --roundLeft > 0)
			return;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		if (_moveTime > 0)
			Puzzle.RemoveChangePuzzleTimeFunc(ChangeTimeFunc);
		if (_freeMove)
			Puzzle.protectedData.isFreeToMoveWithinTime = false;
		if (_skillOutcome != null)
			_skillOutcome.DeActivate();
	}

	/// <summary>
	/// Saves the rounds still to run, so a restore cast in the middle of them picks them up.
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = roundLeft;
	}

	public override void Load(int[] saveArray, ref int saveArrayCounter)
	{
		roundLeft = saveArray[saveArrayCounter++];
		if (roundLeft > 0)
			Begin(Labyrinth.LevelPlayerMonster.Find(member => member.activeSkill == this));
	}
}
