/// <summary>
/// For numOfTurn rounds, every enemy's defence is 0.
/// </summary>
public class EnemyDefenceZeroStatus_AS : ReduceEnemyDefenceActiveSkill
{
	public EnemyDefenceZeroStatus_AS(int numOfTurn, int id) : base(numOfTurn, 1f, id)
	{
		_grouping = 266;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new EnemyDefenceZeroStatus(_numOfTurn, _id, playerMonster);
	}
}
