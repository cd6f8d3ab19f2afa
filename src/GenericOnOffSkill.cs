/// <summary>
/// A generic on off skill, takes in 1 or more skills
/// </summary>
public class GenericOnOffSkill : OnOffActiveSkill
{
	public IconIndex _iconIndex;

	// 1 or more skills can be activated or deactivated
	public SkillCondition[] _skillCondition;
	/// <summary>
	/// Outcomes pair with conditions by index, so this array needs at least as many entries as
	/// _skillCondition, because both loops run over the condition count.
	/// </summary>
	public SkillOutcome[] _skillOutcome;

	/// <summary>
	/// Wraps the single condition and outcome in one-element arrays. Every constructor also stores
	/// the icon as onIconIndex and sets the type to ActiveOnOff.
	/// </summary>
	public GenericOnOffSkill(OnOffASGroup grouping, IconIndex iconIndex, SkillCondition skillCondition, SkillOutcome skillOutCome)
	{
		_skillCondition = new SkillCondition[] {skillCondition};
		_skillOutcome = new SkillOutcome[] {skillOutCome};
		onIconIndex = iconIndex;
		activeSkillType = SkillType.ActiveOnOff;
		onOffASGroup = grouping;
	}

	public GenericOnOffSkill(OnOffASGroup grouping, IconIndex iconIndex, SkillCondition skillCondition, SkillOutcome skillOutCome, SkillCondition skillCondition1, SkillOutcome skillOutCome1)
	{
		_skillCondition = new SkillCondition[] {skillCondition, skillCondition1};
		_skillOutcome = new SkillOutcome[] {skillOutCome, skillOutCome1};
		onIconIndex = iconIndex;
		activeSkillType = SkillType.ActiveOnOff;
		onOffASGroup = grouping;
	}

	/// <summary>
	/// Keeps the caller's arrays by reference, so later changes to them show up in this skill.
	/// </summary>
	public GenericOnOffSkill(OnOffASGroup grouping, IconIndex iconIndex, SkillCondition[] skillCondition, SkillOutcome[] skillOutCome)
	{
		_skillCondition = skillCondition;
		_skillOutcome = skillOutCome;
		onIconIndex = iconIndex;
		activeSkillType = SkillType.ActiveOnOff;
		onOffASGroup = grouping;
	}

	/// <summary>
	/// Activates outcome i with condition i for each pair, in array order, always passing false as
	/// the last argument.
	/// </summary>
	protected override void ActivateToOn(PlayerMonsterInstance playerMonsterInstance)
	{
		for (int i = 0; i < _skillCondition.Length; i++)
		{
			_skillOutcome[i].Activate(_skillCondition[i], playerMonsterInstance, false);
		}
	}

	/// <summary>
	/// Deactivates each paired outcome without needing the player instance.
	/// </summary>
	protected override void ActivateToOff()
	{
		for (int i = 0; i < _skillCondition.Length; i++)
		{
			_skillOutcome[i].DeActivate();
		}
	}
}
