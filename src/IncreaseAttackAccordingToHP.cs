/// <summary>
/// Multiplies the whole team's attack while its HP is below hpRatio of the maximum, with the low-HP
/// hint on the caster.
/// </summary>
public class IncreaseAttackAccordingToHP : LessBloodMoreAttackV2
{
	public IncreaseAttackAccordingToHP(float hpRatio, float percent) : base(percent, hpRatio)
	{
	}
}
