/// <summary>
/// A combo shield: this enemy takes at most 1 per hit unless the round's combos number exactly
/// numCombo (at least numCombo with atLeast). With judgeSkills skill hits are judged too, and with
/// countAdditionalCombo the combos added by skills count.
/// </summary>
public class FixedComboSimple : BossRuleEA
{
	readonly int _numCombo;
	readonly bool _atLeast;
	readonly bool _judgeSkills;
	readonly bool _countAdditionalCombo;

	public FixedComboSimple(int numCombo, bool atLeast, bool judgeSkills, bool countAdditionalCombo)
	{
		enemyAttributeType = EnemyAttributeType.comboShield;
		_numCombo = numCombo;
		_atLeast = atLeast;
		_judgeSkills = judgeSkills;
		_countAdditionalCombo = countAdditionalCombo;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		if (!IsNormalAttack(attackType) && !_judgeSkills)
			return true;
		int numCombo = combo + (_countAdditionalCombo ? Puzzle.instance.additionalCombo : 0);
		return numCombo == _numCombo || (_atLeast && numCombo > _numCombo);
	}
}
