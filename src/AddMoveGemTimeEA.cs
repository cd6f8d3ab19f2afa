/// <summary>
/// The player's move time is seconds longer while the enemy lives.
/// </summary>
public class AddMoveGemTimeEA : LimitedMoveGemTime
{
	public AddMoveGemTimeEA(float seconds) : base(seconds)
	{
	}

	protected override void Act()
	{
		Puzzle.protectedData.timeBarCountDownTime += _seconds;
	}
}
