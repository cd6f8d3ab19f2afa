/// <summary>
/// For numOfTurn rounds, hypnotised enemies do not attack the team; with isHypnosisAlly they
/// attack another enemy instead. With isActive every enemy is hypnotised, else only the first.
/// </summary>
public class HypnosisEnemyAS : TurnEnemy
{
	readonly bool _isHypnosisAlly;

	public HypnosisEnemyAS(int numOfTurn, int id, bool isHypnosisAlly, bool isActive) : base(numOfTurn, id)
	{
		_isHypnosisAlly = isHypnosisAlly;
		_allEnemies = isActive;
		_grouping = 218;
	}

	public override void TurnedAttack(EnemyInstance enemy)
	{
		if (!_isHypnosisAlly)
			return;
		foreach (EnemyInstance ally in AreaDamageSkill.AliveEnemies())
			if (ally != enemy)
			{
				AreaDamageSkill.Hit(ally, enemy.mData.mAttack, enemy.mData.mElement, null, true, false, 16);
				return;
			}
	}

	protected override EnemyStatus NewStatus(PlayerMonsterInstance playerMonster)
	{
		return new HypnosisStatus(_numOfTurn, _id, playerMonster);
	}
}
