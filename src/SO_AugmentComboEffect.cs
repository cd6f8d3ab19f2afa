/// <summary>
/// Multiplies the whole team's attack by 1 plus the entry for the round's combo count; counts past
/// the end of the table use its last entry.
/// </summary>
public class SO_AugmentComboEffect : SkillOutcome
{
	readonly float[] _addPercentByCombo;

	public SO_AugmentComboEffect(float[] addPercentByCombo)
	{
		_addPercentByCombo = addPercentByCombo;
	}

	protected override void _Activate()
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
	}

	protected override void _DeActivate()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
	}

	void PerformPlayerAttackFunc()
	{
		int combo = UnityEngine.Mathf.Min(Puzzle.protectedData.comboTextDisplayNum, _addPercentByCombo.Length - 1);
		if (_addPercentByCombo[combo] != 0)
			SkillInstance.MultiplyPlayerDamageBeforeAttack(1 + _addPercentByCombo[combo], _caster);
	}
}
