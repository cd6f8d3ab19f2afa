/// <summary>
/// Heals the team by a fixed amount.
/// </summary>
public class AddBloodAbsolute : AddBlood
{
	public AddBloodAbsolute(float amount) : base(amount, false)
	{
	}

	protected override float GetHeal(PlayerMonsterInstance caster)
	{
		return _amount;
	}
}
