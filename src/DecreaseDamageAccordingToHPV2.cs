/// <summary>
/// The reverse of DecreaseDamageAccordingToHP: damage taken is times damagePercent at full HP and
/// unchanged at 0 HP, so a healthy team shrugs off more.
/// </summary>
public class DecreaseDamageAccordingToHPV2 : ReduceSpecificElementDamage
{
	public DecreaseDamageAccordingToHPV2(float damagePercent) : base(0, damagePercent)
	{
	}

	protected override float Rate(int element)
	{
		return MathLib.GetValue(0f, 1f, 1f, _damagePercent, PlayerData.mCurrentHP / PlayerData.mMaxHP);
	}
}
