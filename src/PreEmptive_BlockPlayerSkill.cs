/// <summary>
/// When the enemy appears no team monster can use its active skill until the first round ends.
/// </summary>
public class PreEmptive_BlockPlayerSkill : RemoveAllPlayerSkillEA
{
	public PreEmptive_BlockPlayerSkill() : base(1)
	{
	}
}
