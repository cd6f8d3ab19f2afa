/// <summary>
/// Puts every enemy's attack countdown back by addCD rounds (to at most maxCD), marked with a
/// status for as long as the delay runs.
/// </summary>
public class AddEnemyCD : EnemyStatusActiveSkill
{
	public readonly int _maxCD;
	public readonly int _addCD;

	public AddEnemyCD(int maxCD, int id, int addCD)
	{
		_maxCD = maxCD;
		_id = id;
		_addCD = addCD;
		_numOfTurn = addCD;
		_grouping = 222;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new AddEnemyCDStatus(_numOfTurn, _id, playerMonster);
	}
}
