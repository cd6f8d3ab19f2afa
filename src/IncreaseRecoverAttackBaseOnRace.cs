/// <summary>
/// Multiplies both attack and recovery of the team monsters of one race by the same factor.
/// </summary>
public class IncreaseRecoverAttackBaseOnRace : IncreaseAbility
{
	public IncreaseRecoverAttackBaseOnRace(int race, float increasePercent) : base(new int[] { race }, null, increasePercent, 1f, increasePercent)
	{
	}
}
