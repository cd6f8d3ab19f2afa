/// <summary>
/// Damage taken from any element shrinks as the team's HP falls: unchanged at full HP, times
/// damagePercent at 0 HP. Example: 0.6 at half HP gives 0.8.
/// </summary>
public class DecreaseDamageAccordingToHP : ReduceSpecificElementDamage
{
	public DecreaseDamageAccordingToHP(float damagePercent) : base(0, damagePercent)
	{
	}

	protected override float Rate(int element)
	{
		return MathLib.GetValue(0f, 1f, _damagePercent, 1f, PlayerData.mCurrentHP / PlayerData.mMaxHP);
	}
}
