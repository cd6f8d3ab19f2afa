/// <summary>
/// IncreaseAttackIfContinueDamageWithSameElement for the whole team, kept going by rounds of at
/// least five combos.
/// </summary>
public class IncreaseAttackIfContinueCombo : IncreaseAttackIfContinueDamageWithSameElement
{
	public IncreaseAttackIfContinueCombo(int id) : base(0, id)
	{
		_grouping = 215;
	}

	public override bool Continued()
	{
		return Puzzle.protectedData.comboTextDisplayNum >= 5;
	}

	protected override PlayerStatus NewStatus(PlayerMonsterInstance playerMonsterInstance)
	{
		return new IncreaseAttackIfContinueComboStatus(_numOfTurn, _id, playerMonsterInstance);
	}
}
