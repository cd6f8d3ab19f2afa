/// <summary>
/// Multiplies the attack of one element's team monsters. With numGem set (not -1), a round in which
/// a single combo of that element had at least numGem gems uses extraPercent instead.
/// </summary>
public class AddSpecificElementDamage : IncreaseAttack
{
	readonly int _element;
	readonly int _numGem;
	readonly float _extraPercent;
	int _largestCombo;

	public AddSpecificElementDamage(int element, float percent, int numGem, float extraPercent = -1f) : base(percent)
	{
		_element = element;
		_numGem = numGem;
		_extraPercent = extraPercent;
	}

	protected override void EatCombo(int numEaten, int element)
	{
		if (element == _element && numEaten > _largestCombo)
			_largestCombo = numEaten;
	}

	protected override void PerformPlayerAttackFunc()
	{
		float rate = _numGem > 0 && _largestCombo >= _numGem ? _extraPercent : _percent;
		SkillInstance.MultiplyPlayerElementDamageBeforeAttack(rate, _caster, _element);
		// Cleared on every attack, so each round is judged on its own combos.
		_largestCombo = 0;
	}
}
