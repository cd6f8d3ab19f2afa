/// <summary>
/// The status ExtraAttackAS gives the monsters of its races; both constructors set save tag 68,
/// whether new or read back.
/// </summary>
public class ExtraAttackStatus : IncreaseSelfDamageASStatus
{
	public ExtraAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 68;
	}

	public ExtraAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 68;
	}
}
