/// <summary>
/// Multiplies the HP of the team monsters of one race.
/// </summary>
public class IncreaseHPBasedOnRace : IncreaseAbility
{
	public IncreaseHPBasedOnRace(int race, float increaseHPPercent) : base(new int[] { race }, null, 1f, increaseHPPercent, 1f)
	{
	}
}
