/// <summary>
/// For numOfTurn rounds, every enemy takes the element.
/// </summary>
public class ChangeEnemyElement : EnemyStatusActiveSkill
{
	public readonly int _element;

	public ChangeEnemyElement(int id, int element, int numOfTurn)
	{
		_id = id;
		_element = element;
		_numOfTurn = numOfTurn;
		_grouping = 216;
	}

	/// <summary>
	/// Multiplier of the damage an attack of attackElement deals to a changed enemy.
	/// </summary>
	public virtual float DamageRate(int attackElement)
	{
		return 1f;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new ChangeEnemyElementStatus(_numOfTurn, _id, playerMonster);
	}
}
