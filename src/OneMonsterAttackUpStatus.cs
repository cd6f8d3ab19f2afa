/// <summary>
/// Status given by OneMonsterAttackUpAS; both the new and the restored status carry save tag 64.
/// </summary>
public class OneMonsterAttackUpStatus : IncreaseSelfDamageASStatus
{
	public OneMonsterAttackUpStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 64;
	}

	public OneMonsterAttackUpStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 64;
	}
}
