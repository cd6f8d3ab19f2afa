/// <summary>
/// Changes how many gems of each element (1 to 6, in argument order) make a combo; -1 lets two
/// gems of that element match.
/// </summary>
public class SO_ChangeEatGemMinNum : SkillOutcome
{
	readonly int[] _change;

	public SO_ChangeEatGemMinNum(int element1, int element2 = 0, int element3 = 0, int element4 = 0, int element5 = 0, int element6 = 0)
	{
		_change = new int[] { 0, element1, element2, element3, element4, element5, element6 };
	}

	protected override void _Activate()
	{
		Apply(1);
	}

	protected override void _DeActivate()
	{
		Apply(-1);
	}

	void Apply(int sign)
	{
		for (int e = 1; e < _change.Length; e++)
			Puzzle.protectedData.matchCountForEachElement[e] += sign * _change[e];
	}
}
