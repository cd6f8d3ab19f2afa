/// <summary>
/// Valid while every team monster is of one of the listed races.
/// </summary>
public class SC_TeamOnlyHaveRaceElement : SkillCondition
{
	readonly int[] _race;

	public SC_TeamOnlyHaveRaceElement(int[] race)
	{
		_race = race;
	}

	public override bool IsValid()
	{
		return SkillInstance.GetPlayerMonstersByRace(_race).Length == Labyrinth.LevelPlayerMonster.Count;
	}
}
