/// <summary>
/// Lists trigger conditions 0 to 3; COUNT equals 4, the number of conditions.
/// </summary>
public enum SoulSkillTriggerCondition
{
	Passive,
	OnColumn,
	OnActiveSkill,
	Leader,
	COUNT
}
