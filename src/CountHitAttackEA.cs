/// <summary>
/// The enemy counts the hits it takes; its next attack deals one more time its attack for every
/// numHit hits, and the count starts again after that attack.
/// </summary>
public class CountHitAttackEA : BossRuleEA
{
	readonly int _numHit;

	public CountHitAttackEA(int numHit)
	{
		_numHit = numHit;
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		if (!isTesting)
			counter++;
		return damage;
	}

	protected override float AttackFactor()
	{
		return 1f + counter / _numHit;
	}

	protected override void Round()
	{
		if (_enemyInstance.mData.mReadyRound == _enemyInstance.mData.mTotalReadyRound)
			counter = 0;
	}
}
