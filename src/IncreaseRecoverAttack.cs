/// <summary>
/// Multiplies attack and recovery of the whole team (every card element) by the same factor.
/// </summary>
public class IncreaseRecoverAttack : IncreaseAbility
{
	public IncreaseRecoverAttack(float increasePercent) : base(null, new int[] { 1, 2, 3, 4, 5 }, increasePercent, 1f, increasePercent)
	{
	}
}
