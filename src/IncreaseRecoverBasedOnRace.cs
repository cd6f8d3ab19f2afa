/// <summary>
/// Multiplies the recovery of the team monsters of one race.
/// </summary>
public class IncreaseRecoverBasedOnRace : IncreaseAbility
{
	public IncreaseRecoverBasedOnRace(int race, float increaseRecoverPercent) : base(new int[] { race }, null, 1f, 1f, increaseRecoverPercent)
	{
	}
}
