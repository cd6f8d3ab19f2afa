/// <summary>
/// Other drop-chance skills have no effect: the table is copied before any of them changes it
/// (lowest priority) and put back after all of them (highest priority).
/// </summary>
public class SO_cannotChangeDropChane : SkillOutcome
{
	int[] _firstDropChance;
	ChangeDropChanceObject _keepObject;
	ChangeDropChanceObject _putBackObject;

	protected override void _Activate()
	{
		_keepObject = Puzzle.ActivateChangeDropChanceSkill(KeepDropChance, KeepDropChance, int.MinValue);
		_putBackObject = Puzzle.ActivateChangeDropChanceSkill(PutBackDropChance, KeepDropChance, int.MaxValue);
	}

	protected override void _DeActivate()
	{
		Puzzle.DeActivateChangeDropChanceSkill(_keepObject);
		Puzzle.DeActivateChangeDropChanceSkill(_putBackObject);
	}

	void KeepDropChance(ref int[] dropChance, int col)
	{
		_firstDropChance = (int[])dropChance.Clone();
	}

	void PutBackDropChance(ref int[] dropChance, int col)
	{
		dropChance = (int[])_firstDropChance.Clone();
	}
}
