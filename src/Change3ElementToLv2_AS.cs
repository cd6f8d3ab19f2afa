/// <summary>
/// Turns three random gems of other elements into Lv2 gems of the element.
/// </summary>
public class Change3ElementToLv2_AS : ChangePuzzleElementActiveSkill2
{
	public Change3ElementToLv2_AS(int element) : base(element, 3, true)
	{
	}
}
