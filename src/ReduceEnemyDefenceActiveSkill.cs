/// <summary>
/// For numOfTurn rounds, every enemy loses the given share of its defence (1 takes it all).
/// </summary>
public class ReduceEnemyDefenceActiveSkill : EnemyStatusActiveSkill
{
	public readonly float _reduce;

	public ReduceEnemyDefenceActiveSkill(int numOfTurn, float reduce, int id)
	{
		_numOfTurn = numOfTurn;
		_reduce = reduce;
		_id = id;
		_grouping = 201;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new ReduceEnemyDefenceStatus(_numOfTurn, _id, playerMonster);
	}
}
