/// <summary>
/// The status ExtraFullAttack gives the monsters whose element makes a full attack; both
/// constructors set save tag 51, new or loaded.
/// </summary>
public class ExtraFullAttackStatus : IncreaseSelfDamageASStatus
{
	public ExtraFullAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 51;
	}

	public ExtraFullAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 51;
	}
}
