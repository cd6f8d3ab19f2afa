/// <summary>
/// This is AddEnemyCDStatus saved under tag 39. Both constructors overwrite the inherited tag after
/// the base constructor has run.
/// </summary>
public class AddEnemyCDbyElementStatus : AddEnemyCDStatus
{
	public AddEnemyCDbyElementStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 39;
	}

	public AddEnemyCDbyElementStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 39;
	}
}
