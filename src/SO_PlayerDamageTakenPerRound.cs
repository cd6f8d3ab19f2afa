/// <summary>
/// SO_HealEachTurn the other way: the team loses hpPercent of its maximum HP each such round.
/// </summary>
public class SO_PlayerDamageTakenPerRound : SO_HealEachTurn
{
	public SO_PlayerDamageTakenPerRound(float hpPercent) : base(hpPercent)
	{
	}

	protected override void EachRound()
	{
		HurtPlayerAS.Hurt(PlayerData.mMaxHP * _amount);
	}
}
