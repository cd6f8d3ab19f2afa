/// <summary>
/// The status of MoreBloodMoreAttackAs: the base status's behaviour, saved under its own tag 63,
/// which both constructors set.
/// </summary>
public class MoreBloodMoreAttackStatus : IncreaseSelfDamageASStatus
{
	public MoreBloodMoreAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 63;
	}

	public MoreBloodMoreAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 63;
	}
}
