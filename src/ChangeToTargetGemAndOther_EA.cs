/// <summary>
/// At the start of every enemy round numRow rows' worth of gems of the other elements turn into
/// the target element.
/// </summary>
public class ChangeToTargetGemAndOther_EA : ChangePuzzleGem_EA
{
	public ChangeToTargetGemAndOther_EA(int targetElement, int numRow) : base(targetElement, numRow, false, -1)
	{
	}
}
