/// <summary>
/// A critical hit chance that is open only in a round where at least numGem gems of the listed
/// elements (any element when none are listed) were cleared. Leader and helper with this group
/// run it once.
/// </summary>
public class CriticalHitByAteElementGem : CriticalHit
{
	readonly int _numGem;
	readonly int[] _element;
	int _numEaten;

	public CriticalHitByAteElementGem(float chance, float percent, int numGem, int[] element = null) : base(chance, percent)
	{
		_numGem = numGem;
		_element = element;
		groupId = GroupId.CriticalHitByAteElementGem;
	}

	protected override void EatCombo(int numEaten, int element)
	{
		if (_element == null || System.Array.IndexOf(_element, element) != -1)
			_numEaten += numEaten;
	}

	protected override bool CanCritical()
	{
		bool enough = _numEaten >= _numGem;
		_numEaten = 0;
		return enough;
	}
}
