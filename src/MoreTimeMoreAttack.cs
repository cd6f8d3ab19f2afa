/// <summary>
/// The whole team's attack follows the seconds left on the timer when the move ends:
/// percents[0] with under one second left, percents[1] with one to two, and the last entry for
/// any longer. Using up the time gives the most.
/// </summary>
public class MoreTimeMoreAttack : AddAttack_moveGemTime
{
	readonly float[] _percents;

	public MoreTimeMoreAttack(float[] percents) : base(1f, 0f)
	{
		_percents = percents;
	}

	protected override float AttackRate()
	{
		int secondsLeft = (int)(Puzzle.protectedData.timeBarCountDownTime - _usedTime);
		return _percents[UnityEngine.Mathf.Clamp(secondsLeft, 0, _percents.Length - 1)];
	}
}
