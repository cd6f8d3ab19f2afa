/// <summary>
/// For numOfTurn rounds, every enemy turns its attacks on itself.
/// </summary>
public class TurnEnemy : EnemyStatusActiveSkill
{
	public TurnEnemy(int numOfTurn, int id)
	{
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 208;
	}

	/// <summary>
	/// The attack of an enemy under the status, which then does not reach the team.
	/// </summary>
	public virtual void TurnedAttack(EnemyInstance enemy)
	{
		AreaDamageSkill.Hit(enemy, enemy.mData.mAttack, enemy.mData.mElement, null, true, false, 16);
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new TurnEnemyStatus(_numOfTurn, _id, playerMonster);
	}
}
