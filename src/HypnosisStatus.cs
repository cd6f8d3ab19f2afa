/// <summary>
/// TurnEnemyStatus for hypnosis that differs only in setting save tag 18, in both fresh and
/// restored constructors.
/// </summary>
public class HypnosisStatus : TurnEnemyStatus
{
	public HypnosisStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 18;
	}

	public HypnosisStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 18;
	}
}
