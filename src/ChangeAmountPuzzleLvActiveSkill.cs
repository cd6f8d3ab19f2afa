/// <summary>
/// Turns up to amount random Lv1 gems of the element into Lv2 gems.
/// </summary>
public class ChangeAmountPuzzleLvActiveSkill : ChangePuzzleLvActiveSkill
{
	public ChangeAmountPuzzleLvActiveSkill(int element, int amount) : base(element)
	{
		_maxNumGem = amount;
	}
}
