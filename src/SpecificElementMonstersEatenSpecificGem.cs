/// <summary>
/// In a round where gems of every listed element were cleared, multiplies the attack of the team
/// monsters of those elements.
/// </summary>
public class SpecificElementMonstersEatenSpecificGem : IncreaseAttack
{
	readonly int[] _element;

	public SpecificElementMonstersEatenSpecificGem(int[] element, float percent) : base(percent)
	{
		_element = element;
	}

	protected override void PerformPlayerAttackFunc()
	{
		for (int i = 0; i < _element.Length; i++)
		{
			if (!Puzzle.haveErasedEachRound[_element[i]])
				return;
		}
		MultiplyEach(p => System.Array.IndexOf(_element, p.mData.mElement) != -1 ? _percent : 1f);
	}
}
