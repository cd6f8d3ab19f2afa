/// <summary>
/// At each round's end, heals the team by damage times one plus the casts combined into it (100
/// with two combined heals 300), then runs the base poison's round-end step.
/// </summary>
public class SuckBloodEachTurnEnemyStatus : PoisonStatus
{
	public SuckBloodEachTurnEnemyStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 4;
		iconIndex = IconIndex.ICON012;
	}

	public SuckBloodEachTurnEnemyStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 4;
		iconIndex = IconIndex.ICON012;
	}

	public override bool FunctionCalledEachEndRound(EnemyInstance enemyInstance)
	{
		AddBlood.Heal(damage * (alreadyCombinedNum + 1));
		return base.FunctionCalledEachEndRound(enemyInstance);
	}
}
