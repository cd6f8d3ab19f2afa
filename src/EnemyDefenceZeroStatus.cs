/// <summary>
/// The status EnemyDefenceZeroStatus_AS puts on enemies; both constructors set save tag 66, for a
/// new status and one rebuilt from a save.
/// </summary>
public class EnemyDefenceZeroStatus : ReduceEnemyDefenceStatus
{
	public EnemyDefenceZeroStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 66;
	}

	public EnemyDefenceZeroStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 66;
	}
}
