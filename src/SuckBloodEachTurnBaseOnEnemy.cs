/// <summary>
/// For numOfTurn rounds, enemies of the element (all for -1) lose the caster's recover times rate
/// at each round's end and the team heals as much. maxCanCombineNum more casts can stack on it.
/// </summary>
public class SuckBloodEachTurnBaseOnEnemy : PoisonActiveSkill
{
	readonly int _element;

	public SuckBloodEachTurnBaseOnEnemy(float rate, int numOfTurn, int id, int element, int maxCanCombineNum) : base(numOfTurn, rate, id)
	{
		_element = element;
		_maxCanCombineNum = maxCanCombineNum;
		_grouping = 204;
	}

	public override float Damage(PlayerMonsterInstance caster)
	{
		return caster.mData.mRecover * _rate;
	}

	protected override bool Targets(EnemyInstance enemy)
	{
		return _element < 0 || enemy.mData.mElement == _element;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new SuckBloodEachTurnEnemyStatus(_numOfTurn, _id, playerMonster);
	}
}
