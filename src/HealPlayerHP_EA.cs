/// <summary>
/// The enemy heals the player by amount every numRound rounds.
/// </summary>
public class HealPlayerHP_EA : BossRuleEA
{
	readonly float _amount;

	public HealPlayerHP_EA(float amount, int numRound)
	{
		_amount = amount;
		every = numRound;
	}

	protected override void Act()
	{
		Labyrinth.instance.ApplyEffectToPlayer(UnityEngine.Mathf.Min(_amount, PlayerData.mMaxHP - PlayerData.mCurrentHP));
	}
}
