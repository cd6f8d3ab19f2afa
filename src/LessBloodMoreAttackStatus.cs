/// <summary>
/// The per-member status that LessBloodMoreAttack creates; both constructors, fresh or read back
/// from a save array, set saveTag 20.
/// </summary>
public class LessBloodMoreAttackStatus : IncreaseSelfDamageASStatus
{
	public LessBloodMoreAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 20;
	}

	public LessBloodMoreAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 20;
	}
}
