/// <summary>
/// The player's move time is exactly seconds while the enemy lives.
/// </summary>
public class LimitedMoveGemTime : BossRuleEA
{
	protected readonly float _seconds;

	public LimitedMoveGemTime(float seconds)
	{
		_seconds = seconds;
	}

	protected override void _Activate()
	{
		base._Activate();
		Puzzle.AddChangePuzzleTimeFunc(Act, 10);
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		Puzzle.RemoveChangePuzzleTimeFunc(Act);
	}

	protected override void Act()
	{
		Puzzle.protectedData.timeBarCountDownTime = _seconds;
	}
}
