/// <summary>
/// Multiplies the HP of the team monsters of one element.
/// </summary>
public class IncreaseHPBasedOnElement : IncreaseAbility
{
	public IncreaseHPBasedOnElement(int element, float increaseHPPercent) : base(null, new int[] { element }, 1f, increaseHPPercent, 1f)
	{
	}
}
