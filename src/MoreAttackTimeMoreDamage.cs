/// <summary>
/// Each attack of the enemy is stronger than the one before: the n-th deals n times its attack,
/// or 2 to the power n - 1 times when doubling. counter holds the attacks made.
/// </summary>
public class MoreAttackTimeMoreDamage : BossRuleEA
{
	readonly bool _doubling;

	public MoreAttackTimeMoreDamage(bool doubling)
	{
		_doubling = doubling;
	}

	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		counter++;
	}

	protected override float AttackFactor()
	{
		int n = UnityEngine.Mathf.Max(counter, 1);
		return _doubling ? UnityEngine.Mathf.Pow(2f, n - 1) : n;
	}
}
