/// <summary>
/// Reuses its base status unchanged except for save tag 14, which both constructors set so restored
/// copies save the same way.
/// </summary>
public class RemoveAllCDAndDamageStatus : IncreaseSelfDamageASStatus
{
	public RemoveAllCDAndDamageStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 14;
	}

	public RemoveAllCDAndDamageStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 14;
	}
}
