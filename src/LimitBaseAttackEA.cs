/// <summary>
/// A single hit takes at most the given share of this enemy's maximum HP.
/// </summary>
public class LimitBaseAttackEA : BossRuleEA
{
	readonly float _maxShare;

	public LimitBaseAttackEA(float maxShare)
	{
		_maxShare = maxShare;
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		return UnityEngine.Mathf.Min(damage, _maxShare * _enemyInstance.mData.mMaxHP);
	}
}
