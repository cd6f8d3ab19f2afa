/// <summary>
/// Multiplies the attack of the team monsters of one race, and their HP when increaseHPPercent is
/// positive (-1 leaves HP alone).
/// </summary>
public class IncreaseSpecificRaceDamage : IncreaseAbility
{
	public IncreaseSpecificRaceDamage(int race, float increaseAttackPercent, float increaseHPPercent) : base(new int[] { race }, null, increaseAttackPercent, increaseHPPercent > 0 ? increaseHPPercent : 1f, 1f)
	{
	}
}
