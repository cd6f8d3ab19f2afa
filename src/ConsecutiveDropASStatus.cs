/// <summary>
/// Status of ConsecutiveDropAS. It works as AteGemtoDropAnotherGemStatus but carries save tag 61,
/// also when loaded from a save.
/// </summary>
public class ConsecutiveDropASStatus : AteGemtoDropAnotherGemStatus
{
	public ConsecutiveDropASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 61;
	}

	public ConsecutiveDropASStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 61;
	}
}
