/// <summary>
/// The status that comboEmblemAS creates, built new or read back from a save array; both
/// constructors set saveTag to 31.
/// </summary>
public class comboEmblemASStatus : IncreaseSelfDamageASStatus
{
	public comboEmblemASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 31;
	}

	public comboEmblemASStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 31;
	}
}
