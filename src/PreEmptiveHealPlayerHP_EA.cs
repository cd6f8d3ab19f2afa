/// <summary>
/// The enemy heals the player by amount once, when it appears.
/// </summary>
public class PreEmptiveHealPlayerHP_EA : HealPlayerHP_EA
{
	public PreEmptiveHealPlayerHP_EA(float amount) : base(amount, 0)
	{
	}
}
