/// <summary>
/// Turns up to numGem random gems of other elements into the element.
/// </summary>
public class ChangePuzzleElementActiveSkill2 : ChangePuzzleElementActiveSkill
{
	public ChangePuzzleElementActiveSkill2(int element, int numGem, bool toLv2) : base(new int[0], element, toLv2)
	{
		_maxNumGem = numGem;
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return gem.element != _toElement;
	}
}
