/// <summary>
/// ChangeEnemyElement where attacks of the element that beats the new one deal rate times the
/// damage.
/// </summary>
public class ChangeEnemyElementAndIncreaseOppositeDamageAS : ChangeEnemyElement
{
	readonly float _rate;

	public ChangeEnemyElementAndIncreaseOppositeDamageAS(float rate, int element, int numOfTurn, int id) : base(id, element, numOfTurn)
	{
		_rate = rate;
		_grouping = 219;
	}

	public override float DamageRate(int attackElement)
	{
		return Element.IsBetterThan(attackElement, _element) ? _rate : 1f;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new ChangeEnemyElementAndIncreaseOppositeDamageStatus(_numOfTurn, _id, playerMonster);
	}
}
