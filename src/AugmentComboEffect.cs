/// <summary>
/// Raises the damage each combo adds, e.g. 0.25 on top of the usual 0.25 doubles the combo bonus.
/// </summary>
public class AugmentComboEffect : PassiveSkill2
{
	readonly float _comboDamageMultiplierAdd;

	public AugmentComboEffect(float comboDamageMultiplierAdd)
	{
		_comboDamageMultiplierAdd = comboDamageMultiplierAdd;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		Puzzle.protectedData.comboDamageMultiplier += _comboDamageMultiplierAdd;
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		Puzzle.protectedData.comboDamageMultiplier -= _comboDamageMultiplierAdd;
	}
}
