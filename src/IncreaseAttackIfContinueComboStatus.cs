/// <summary>
/// Combo-streak variant of the element streak status: both constructors set save tag 15 instead of
/// the base's 6, which Save writes first.
/// </summary>
public class IncreaseAttackIfContinueComboStatus : IncreaseAttackIfContinueDamageWithSameElementStatus
{
	public IncreaseAttackIfContinueComboStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 15;
	}

	public IncreaseAttackIfContinueComboStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 15;
	}
}
