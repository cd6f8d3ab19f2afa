/// <summary>
/// Each gem of the element erased in a round takes secondsPerGem off the next round's move time,
/// which keeps at least minSeconds. counter holds the gems of the last round.
/// </summary>
public class EatGemLessMoveTime : LimitedMoveGemTime
{
	readonly int _element;
	readonly float _secondsPerGem;

	public EatGemLessMoveTime(int element, float secondsPerGem, float minSeconds) : base(minSeconds)
	{
		_element = element;
		_secondsPerGem = secondsPerGem;
	}

	protected override void Round()
	{
		counter = eatenGems[_element];
	}

	protected override void Act()
	{
		float time = Puzzle.protectedData.timeBarCountDownTime - counter * _secondsPerGem;
		Puzzle.protectedData.timeBarCountDownTime = UnityEngine.Mathf.Max(time, _seconds);
	}
}
