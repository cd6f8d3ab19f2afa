/// <summary>
/// An attribute made of outcomes, each with the condition at the same index (which may be null).
/// It shows its boss icon and runs the outcomes for its enemy.
/// </summary>
public class GenericEA : NewEnemyAttribute
{
	private readonly IconIndex _iconIndex;
	private readonly SkillOutcomePair _pair;

	public GenericEA(IconIndex iconIndex, SkillCondition skillCondition, SkillOutcome skillOutcome)
	{
		_iconIndex = iconIndex;
		_pair = new SkillOutcomePair(skillCondition, skillOutcome);
	}

	public GenericEA(IconIndex iconIndex, SkillCondition[] skillCondition, SkillOutcome[] skillOutcome)
	{
		_iconIndex = iconIndex;
		_pair = new SkillOutcomePair(skillCondition, skillOutcome);
	}

	protected override void _Activate()
	{
		if (_iconIndex != IconIndex.NONE)
			_enemyInstance.DisplayBossIcon(_iconIndex);
		for (int i = 0; i < _pair._skillOutcomes.Length; i++)
			_pair._skillOutcomes[i].Activate(_pair._skillCondition[i], _enemyInstance, this);
	}

	protected override void _DeActivate()
	{
		_pair.DeActivate(null);
	}

	/// <summary>
	/// One block: a length word, then what the conditions and outcomes save, in index order. With
	/// nothing to keep, the length is 0.
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		int start = saveArrayCounter++;
		_pair.Save(saveArray, ref saveArrayCounter);
		saveArray[start] = saveArrayCounter - start - 1;
	}

	public override void Load(int[] saveArray)
	{
		int counter = 0;
		if (saveArray != null)
			_pair.Load(saveArray, ref counter);
	}
}
