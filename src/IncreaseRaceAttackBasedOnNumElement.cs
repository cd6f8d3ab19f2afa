/// <summary>
/// Multiplies the attack of the listed races' team monsters by percent, or by highPercent in a
/// round where at least numElement different gem elements were cleared.
/// </summary>
public class IncreaseRaceAttackBasedOnNumElement : IncreaseAttack
{
	readonly int[] _race;
	readonly float _highPercent;
	readonly int _numElement;

	public IncreaseRaceAttackBasedOnNumElement(int[] race, float percent, float highPercent, int numElement) : base(percent)
	{
		_race = race;
		_highPercent = highPercent;
		_numElement = numElement;
	}

	protected override void PerformPlayerAttackFunc()
	{
		int erased = 0;
		for (int i = 1; i < Element.NUM_ELEMENT; i++)
		{
			if (Puzzle.haveErasedEachRound[i])
				erased++;
		}
		float rate = erased >= _numElement ? _highPercent : _percent;
		MultiplyEach(p => p.mData.IsRace(_race) ? rate : 1f);
	}
}
