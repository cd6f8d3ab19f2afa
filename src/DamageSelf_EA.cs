/// <summary>
/// The enemy loses one numRound-th of its maximum HP at the end of each round, so it lasts
/// numRound rounds; without canDie it stops at 1 HP.
/// </summary>
public class DamageSelf_EA : BossRuleEA
{
	readonly int _numRound;
	readonly bool _canDie;

	public DamageSelf_EA(int numRound, bool canDie)
	{
		_numRound = numRound;
		_canDie = canDie;
	}

	protected override void Round()
	{
		float damage = _enemyInstance.mData.mMaxHP / _numRound;
		if (!_canDie)
			damage = UnityEngine.Mathf.Min(damage, _enemyInstance.mData.mCurrentHP - 1f);
		if (damage > 0 && Alive(_enemyInstance))
			HurtSelf(damage);
	}
}
