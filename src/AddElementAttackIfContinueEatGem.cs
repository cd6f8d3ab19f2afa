/// <summary>
/// Each round in a row with at least minCombo combos of the element raises that element's attack
/// rate by step, up to maxRate; a round with fewer drops it back to 1. Example: step 0.5 gives
/// 1.5, 2, 2.5 in three good rounds.
/// </summary>
public class AddElementAttackIfContinueEatGem : IncreaseAttack
{
	readonly float _step;
	readonly int _element;
	readonly int _minCombo;
	int _numCombo;
	float _rate = 1f;

	public AddElementAttackIfContinueEatGem(float maxRate, float step, int element, int minCombo) : base(maxRate)
	{
		_step = step;
		_element = element;
		_minCombo = minCombo;
	}

	protected override void EatCombo(int numEaten, int element)
	{
		if (element == _element)
			_numCombo++;
	}

	protected override void PerformPlayerAttackFunc()
	{
		_rate = _numCombo >= _minCombo ? UnityEngine.Mathf.Min(_rate + _step, _percent) : 1f;
		_numCombo = 0;
		if (_rate > 1f)
			SkillInstance.MultiplyPlayerElementDamageBeforeAttack(_rate, _caster, _element);
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		// Hundredths, so 2.5 is kept as 250.
		saveArray[saveArrayCounter++] = (int)(_rate * 100);
	}

	public override void Load(int[] saveArray, ref int saveArrayCounter)
	{
		_rate = saveArray[saveArrayCounter++] / 100f;
	}
}
