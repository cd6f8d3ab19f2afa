/// <summary>
/// Up to numRevive times, a hit that would kill this enemy leaves it at 1 HP; at the end of that
/// round it heals to full and its attack is multiplied by attackFactor. counter holds the revivals
/// used, and Load applies their power-ups again.
/// </summary>
public class HpFullChargeAndPowerUpIfDie_EA : BossRuleEA
{
	readonly float _attackFactor;
	readonly int _numRevive;
	bool revivePending;

	public HpFullChargeAndPowerUpIfDie_EA(float attackFactor, int numRevive)
	{
		_attackFactor = attackFactor;
		_numRevive = numRevive;
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		float hp = _enemyInstance.mData.mCurrentHP;
		if (damage < hp || counter >= _numRevive)
			return damage;
		if (!isTesting)
			revivePending = true;
		return hp - 1f;
	}

	protected override void Round()
	{
		if (!revivePending)
			return;
		revivePending = false;
		counter++;
		_enemyInstance.Heal(_enemyInstance.mData.mMaxHP);
		PowerUp();
	}

	void PowerUp()
	{
		_enemyInstance.mData.mAttackAddedValue += _enemyInstance.mData.mAttack * (_attackFactor - 1f);
	}

	public override void Load(int[] saveArray)
	{
		base.Load(saveArray);
		for (int i = 0; i < counter; i++)
			PowerUp();
	}
}
