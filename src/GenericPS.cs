/// <summary>
/// A leader or helper skill made of outcomes, each with the condition at the same index (which
/// may be null). The outcomes run for the caster and show its face hint while their condition
/// holds.
/// </summary>
public class GenericPS : PassiveSkill2
{
	/// <summary>
	/// Holds the conditions and outcomes as parallel arrays; activation, deactivation, saving and
	/// loading all go through it.
	/// </summary>
	private readonly SkillOutcomePair _pair;

	/// <summary>
	/// The pair's conditions; entry i guards outcome i and may be null.
	/// </summary>
	public SkillCondition[] _skillCondition
	{
		get { return _pair._skillCondition; }
	}

	/// <summary>
	/// Every other constructor chains here with arrays of equal length; groupId and type come from
	/// the arguments or their defaults.
	/// </summary>
	public GenericPS(SkillCondition[] skillCondition, SkillOutcome[] skillOutcome, GroupId effectGroupID = GroupId.Default, Type type = Type.Default)
	{
		_pair = new SkillOutcomePair(skillCondition, skillOutcome);
		groupId = effectGroupID;
		this.type = type;
	}

	/// <summary>
	/// new SkillCondition[n] holds only nulls, so each outcome runs with no condition.
	/// </summary>
	public GenericPS(SkillOutcome[] skillOutcome, GroupId effectGroupID = GroupId.Default)
		: this(new SkillCondition[skillOutcome.Length], skillOutcome, effectGroupID)
	{
	}

	public GenericPS(SkillOutcome skillOutcome, GroupId effectGroupID = GroupId.Default, Type type = Type.Default)
		: this(new SkillCondition[1], new SkillOutcome[] { skillOutcome }, effectGroupID, type)
	{
	}

	public GenericPS(SkillOutcome skillOutcome, SkillOutcome skillOutcome1, GroupId effectGroupID = GroupId.Default)
		: this(new SkillCondition[2], new SkillOutcome[] { skillOutcome, skillOutcome1 }, effectGroupID)
	{
	}

	public GenericPS(SkillCondition skillCondition, SkillOutcome skillOutcome, Type type = Type.Default)
		: this(new SkillCondition[] { skillCondition }, new SkillOutcome[] { skillOutcome }, GroupId.Default, type)
	{
	}

	/// <summary>
	/// Two guarded outcomes, with the default group and type.
	/// </summary>
	public GenericPS(SkillCondition skillCondition, SkillOutcome skillOutcome, SkillCondition skillCondition1, SkillOutcome skillOutcome1)
		: this(new SkillCondition[] { skillCondition, skillCondition1 }, new SkillOutcome[] { skillOutcome, skillOutcome1 })
	{
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		_pair.Activate(caster);
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		_pair.DeActivate(caster);
	}

	/// <summary>
	/// Writes what the pair saves straight at the counter, with no length word in front as
	/// GenericEA adds; Load must read it back in the same order from the same counter.
	/// </summary>
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		_pair.Save(saveArray, ref saveArrayCounter);
	}

	public override void Load(int[] saveArray, ref int saveArrayCounter)
	{
		_pair.Load(saveArray, ref saveArrayCounter);
	}
}
