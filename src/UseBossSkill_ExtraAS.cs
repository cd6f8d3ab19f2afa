/// <summary>
/// The gem-changing boss skill in the player's hands: numGem random gems of other elements turn
/// into the element (0 drops new random gems), shown with the given effect and picked from the
/// given random sequence.
/// </summary>
public class UseBossSkill_ExtraAS : ChangePuzzleElementActiveSkill
{
	public UseBossSkill_ExtraAS(int numGem, int element, int effectType, int randomSequence) : base(new int[0], element == 0 ? -1 : element, false)
	{
		_maxNumGem = numGem;
		_effectType = effectType;
		_randomSequence = randomSequence;
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return gem.element != _toElement;
	}
}
