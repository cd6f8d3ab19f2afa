/// <summary>
/// Turns the Lv1 gems of the given elements into Lv2 gems of the same element.
/// </summary>
public class ChangePuzzleLvActiveSkill : ChangePuzzleElementActiveSkill
{
	public ChangePuzzleLvActiveSkill(int element) : this(new int[] { element })
	{
	}

	public ChangePuzzleLvActiveSkill(int[] elements) : base(elements, 0, true)
	{
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return gem.gemLv == 1 && base.IsChanged(gem);
	}
}
