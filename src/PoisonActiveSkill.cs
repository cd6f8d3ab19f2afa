/// <summary>
/// For numOfTurn rounds, every enemy loses the caster's attack times rate at each round's end,
/// without element or defence.
/// </summary>
public class PoisonActiveSkill : EnemyStatusActiveSkill
{
	public readonly float _rate;

	public PoisonActiveSkill(int numOfTurn, float rate, int id)
	{
		_numOfTurn = numOfTurn;
		_rate = rate;
		_id = id;
		_grouping = 203;
		isAttackSkill = true;
	}

	public virtual float Damage(PlayerMonsterInstance caster)
	{
		return caster.mData.mAttack * _rate;
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new PoisonStatus(_numOfTurn, _id, playerMonster);
	}
}
