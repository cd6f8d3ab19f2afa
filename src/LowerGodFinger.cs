/// <summary>
/// GodFinger that adds its seconds to the next move time instead of setting it.
/// </summary>
public class LowerGodFinger : GodFinger
{
	public LowerGodFinger(float moveTime) : base(moveTime, false, null, null)
	{
	}

	protected override void ChangeTimeFunc()
	{
		Puzzle.protectedData.timeBarCountDownTime += _moveTime;
	}
}
