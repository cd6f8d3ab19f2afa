/// <summary>
/// The enemy fully charges every team monster's active skill once, when it appears.
/// </summary>
public class PreEmptiveChargePlayerSkill_EA : ChargePlayerSkill_EA
{
	public PreEmptiveChargePlayerSkill_EA() : base(0)
	{
	}
}
