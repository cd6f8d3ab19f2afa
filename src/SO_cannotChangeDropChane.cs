/// <summary>
/// Keeps the drop table as it was when the outcome started: it registers last (highest priority)
/// and puts that table back over whatever other drop-chance skills made of it.
/// </summary>
public class SO_cannotChangeDropChane : SkillOutcome
{
	int[] _keptDropChance;
	int[] _replacedDropChance;
	ChangeDropChanceObject _changeDropChanceObject;

	protected override void _Activate()
	{
		_keptDropChance = Puzzle.protectedData.canOnlyHaveThisElement.GetArray();
		_changeDropChanceObject = Puzzle.ActivateChangeDropChanceSkill(KeepDropChance, RestoreDropChance, int.MaxValue);
	}

	protected override void _DeActivate()
	{
		Puzzle.DeActivateChangeDropChanceSkill(_changeDropChanceObject);
	}

	void KeepDropChance(ref int[] dropChance, int col)
	{
		_replacedDropChance = dropChance;
		dropChance = (int[])_keptDropChance.Clone();
	}

	void RestoreDropChance(ref int[] dropChance, int col)
	{
		dropChance = _replacedDropChance;
	}
}
