/// <summary>
/// Status given by NearMonsterAttackUpAS; both the new and the restored status carry save tag 67.
/// </summary>
public class NearMonsterAttackUpStatus : IncreaseSelfDamageASStatus
{
	public NearMonsterAttackUpStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 67;
	}

	public NearMonsterAttackUpStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 67;
	}
}
