/// <summary>
/// The status CountAteElementIncreaseAttackAS adds for its rounds; both constructors, new or
/// rebuilt from a save array, set tag 59.
/// </summary>
public class CountAteElementIncreaseAttackStatus : IncreaseSelfDamageASStatus
{
	public CountAteElementIncreaseAttackStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 59;
	}

	public CountAteElementIncreaseAttackStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 59;
	}
}
