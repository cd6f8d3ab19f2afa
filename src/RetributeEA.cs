/// <summary>
/// At the end of each round the enemy strikes back with share of the damage it took: of its
/// largest hit (basis 1) or of all of it (basis 2). With gemAttackOnly skill hits are not counted,
/// with ignoreDefence the strike skips the player's defence, and a positive maxShare caps it at
/// that share of the player's maximum HP. counter holds the damage counted this round.
/// </summary>
public class RetributeEA : BossRuleEA
{
	readonly float _share;
	readonly int _basis;
	readonly bool _gemAttackOnly;
	readonly bool _ignoreDefence;
	readonly float _maxShare;

	public RetributeEA(float share, int basis, bool gemAttackOnly, bool ignoreDefence, float maxShare)
	{
		enemyAttributeType = EnemyAttributeType.retribute;
		_share = share;
		_basis = basis;
		_gemAttackOnly = gemAttackOnly;
		_ignoreDefence = ignoreDefence;
		_maxShare = maxShare;
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		if (!isTesting && (!_gemAttackOnly || IsNormalAttack(attackType)))
		{
			int hit = (int)UnityEngine.Mathf.Min(damage, _enemyInstance.mData.mCurrentHP);
			counter = _basis == 1 ? UnityEngine.Mathf.Max(counter, hit) : counter + hit;
		}
		return damage;
	}

	protected override void Round()
	{
		float damage = _share * counter;
		counter = 0;
		if (damage <= 0 || Blocked || _enemyInstance.mData.mCurrentHP <= 0)
			return;
		if (_maxShare > 0)
			damage = UnityEngine.Mathf.Min(damage, _maxShare * PlayerData.mMaxHP);
		HurtPlayer(damage, _ignoreDefence);
	}
}
