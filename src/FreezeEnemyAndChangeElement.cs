/// <summary>
/// For numOfTurn rounds, every enemy is frozen (its attack countdown stops) and takes the element;
/// with a positive damageRate attacks on it deal that many times the damage, and the outcome runs
/// on each enemy meanwhile.
/// </summary>
public class FreezeEnemyAndChangeElement : ChangeEnemyElement
{
	readonly float _damageRate;
	public readonly SkillOutcome _skillOutcome;

	public FreezeEnemyAndChangeElement(int numOfTurn, int element, int id, float damageRate, SkillOutcome skillOutcome) : base(id, element, numOfTurn)
	{
		_damageRate = damageRate;
		_skillOutcome = skillOutcome;
		_grouping = 202;
	}

	public override float DamageRate(int attackElement)
	{
		return _damageRate > 0 ? _damageRate : 1f;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new FreezeEnemyAndChangeElementStatus(_numOfTurn, _id, playerMonster);
	}
}
