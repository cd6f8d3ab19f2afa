/// <summary>
/// Both constructors set saveTag 28, so a status made new or restored from a save writes the same
/// tag.
/// </summary>
public class SaverPowerStatus : AccumulateAttackToNextRoundASStatus
{
	public SaverPowerStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 28;
	}

	public SaverPowerStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 28;
	}
}
