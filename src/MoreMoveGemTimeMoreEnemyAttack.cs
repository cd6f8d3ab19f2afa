using UnityEngine;

/// <summary>
/// The longer the player drags, the harder the enemy hits: each full step seconds of the last
/// drag adds damagePerStep to its next attack. counter holds the last drag in hundredths of a
/// second.
/// </summary>
public class MoreMoveGemTimeMoreEnemyAttack : BossRuleEA
{
	readonly float _step;
	readonly float _damagePerStep;
	float moveStartTime;

	public MoreMoveGemTimeMoreEnemyAttack(float step, float damagePerStep)
	{
		_step = step;
		_damagePerStep = damagePerStep;
	}

	protected override void _Activate()
	{
		base._Activate();
		SkillInstance.fingerUpEvent += FingerUpFunc;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		SkillInstance.fingerUpEvent -= FingerUpFunc;
	}

	protected override void StartMove()
	{
		base.StartMove();
		moveStartTime = Time.time;
	}

	void FingerUpFunc()
	{
		counter = (int)((Time.time - moveStartTime) * 100f);
	}

	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		float damage = _enemyInstance.mData.mAttack + Mathf.Floor(counter / 100f / _step) * _damagePerStep;
		if (overrideDamage < damage)
			overrideDamage = damage;
	}
}
