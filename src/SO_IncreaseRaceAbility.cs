/// <summary>
/// SO_IncreaseAbility for the team members of the given races, HP unchanged.
/// </summary>
public class SO_IncreaseRaceAbility : SO_IncreaseAbility
{
	public SO_IncreaseRaceAbility(int[] races, float attack, float recover) : base(PlayerMonsterGetType.BASE_ON_RACE, races, attack, recover, 1f)
	{
	}
}
