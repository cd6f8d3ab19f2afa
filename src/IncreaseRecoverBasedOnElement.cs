/// <summary>
/// Multiplies the recovery of the team monsters of one element.
/// </summary>
public class IncreaseRecoverBasedOnElement : IncreaseAbility
{
	public IncreaseRecoverBasedOnElement(int element, float increaseRecoverPercent) : base(null, new int[] { element }, 1f, 1f, increaseRecoverPercent)
	{
	}
}
