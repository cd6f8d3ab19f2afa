/// <summary>
/// The status CountMenberElementIncreaseAttackAS adds for its rounds; both constructors, new or
/// rebuilt from a save array, set tag 58.
/// </summary>
public class CountMenberElementIncreaseAttackStatus : IncreaseSelfDamageASStatus
{
	public CountMenberElementIncreaseAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 58;
	}

	public CountMenberElementIncreaseAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 58;
	}
}
