/// <summary>
/// Works as ChangeEnemyElementStatus, scaling by the skill's DamageRate; only its save tag differs,
/// 19 instead of 16.
/// </summary>
public class ChangeEnemyElementAndIncreaseOppositeDamageStatus : ChangeEnemyElementStatus
{
	public ChangeEnemyElementAndIncreaseOppositeDamageStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 19;
	}

	public ChangeEnemyElementAndIncreaseOppositeDamageStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 19;
	}
}
