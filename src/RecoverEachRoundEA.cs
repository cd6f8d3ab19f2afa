/// <summary>
/// At the end of each round the enemy heals amount, a share of its maximum HP when asShare, while
/// its HP is below belowShare of the maximum; with forAll every enemy of the zone heals alike.
/// </summary>
public class RecoverEachRoundEA : BossRuleEA
{
	readonly float _amount;
	readonly bool _asShare;
	readonly bool _forAll;
	readonly float _belowShare;

	public RecoverEachRoundEA(float amount, bool asShare, bool forAll, float belowShare)
	{
		_amount = amount;
		_asShare = asShare;
		_forAll = forAll;
		_belowShare = belowShare;
	}

	protected override void Round()
	{
		if (!Alive(_enemyInstance))
			return;
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			EnemyInstance enemy = Labyrinth.BattleZoneEnemy[i];
			if ((_forAll || enemy == _enemyInstance) && Alive(enemy) && enemy.mData.GetHPRatio() < _belowShare)
				enemy.Heal(_asShare ? _amount * enemy.mData.mMaxHP : _amount);
		}
	}
}
