/*
 * Multiplies each damage to the player by a fixed factor when the source enemy has data. The skill
 * is marked used unless the damage is a test calculation.
 */
using UnityEngine;

public class ReduceAllElementDamage : PassiveSkill2
{
	readonly float _damagePercent;

	PlayerMonsterInstance _caster;

	public ReduceAllElementDamage(float damagePercent)
	{
		_damagePercent = damagePercent;
	}

	public override void Activate (PlayerMonsterInstance caster)
	{
		SkillInstance.alterToPlayerDamageEvent += functionCalledPlayerTakeDamage;

		_caster = caster;
	}
	public override void DeActivate (PlayerMonsterInstance caster)
	{
		SkillInstance.alterToPlayerDamageEvent -= functionCalledPlayerTakeDamage;
	}

	void functionCalledPlayerTakeDamage(ref float damage, EnemyInstance enemyInstance, int element,
		bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect,
		bool isTesting)
	{
		// Damage flagged to ignore passive reductions passes through unchanged.
		if (IgnoreDamageType.IsIgnoreReduceDamageForPassiveSkill(ignoreReduceDamage))
			return;

		// Only damage whose enemy has non-null mData is reduced.
		if (enemyInstance.mData != null)
		{
			if (!isTesting)
			{
				_caster.UsePassiveSkill();
				AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
			}

			// A factor of 0.8 turns 100 damage into 80.
			damage = damage * _damagePercent;
		}
	}
}
