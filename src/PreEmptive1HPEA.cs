/// <summary>
/// When the enemy appears the player's HP drops to 1.
/// </summary>
public class PreEmptive1HPEA : BossRuleEA
{
	public PreEmptive1HPEA()
	{
		every = 0;
	}

	protected override void Act()
	{
		if (PlayerData.mCurrentHP > 1f)
			Labyrinth.instance.ApplyEffectToPlayer(1f - PlayerData.mCurrentHP);
	}
}
