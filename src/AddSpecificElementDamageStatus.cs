/// <summary>
/// This is IncreaseSelfDamageASStatus saved under tag 55. Each constructor overwrites the inherited
/// saveTag once the base constructor has finished.
/// </summary>
public class AddSpecificElementDamageStatus : IncreaseSelfDamageASStatus
{
	public AddSpecificElementDamageStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 55;
	}

	public AddSpecificElementDamageStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 55;
	}
}
