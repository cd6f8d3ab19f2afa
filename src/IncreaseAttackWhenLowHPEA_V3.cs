/// <summary>
/// IncreaseAttackWhenLowHPEA with a table: below hpShares[i] of its HP the attack is multiplied by
/// factors[i], at most maxDamage when that is positive.
/// </summary>
public class IncreaseAttackWhenLowHPEA_V3 : IncreaseAttackWhenLowHPEA
{
	public IncreaseAttackWhenLowHPEA_V3(float[] hpShares, float[] factors, float maxDamage, bool keepOnceLow)
		: base(hpShares, factors, maxDamage, keepOnceLow)
	{
	}
}
