/*
 * Toggled skill that, while on, scales every level player monster's recover multiplier, multiplies
 * positive aim power on each player attack, and scales damage the player takes. Turning on
 * subscribes two handlers to SkillInstance events and multiplies the recover multipliers. Turning
 * off unsubscribes them and divides the multipliers back, so on and off calls must pair. Both end
 * by calling Labyrinth.CalculateDisplayKiller.
 */
using UnityEngine;

public class ModifyDefenceAttackRecoverAS : OnOffActiveSkill
{
	float _damageTakenPercent;
	float _recoverPercent;
	float _attackPercent;

	public ModifyDefenceAttackRecoverAS(float damageTakenPercent, float attackPercent,float recoverPercent)
	{
		onIconIndex = IconIndex.ICON119;
		activeSkillType = 1;
		onOffASGroup = OnOffASGroup.ModifyDefenceAttackRecoverAS;
		_damageTakenPercent = damageTakenPercent;
		_recoverPercent = recoverPercent;
		_attackPercent = attackPercent;

	}

	protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
	{
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier *= _recoverPercent;
		}
		SkillInstance.alterToPlayerDamageEvent += functionCalledWhenPlayerTakeDamage;
		Labyrinth.CalculateDisplayKiller();
	}

	protected override void ActivateToOff()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// Undoes the multiply from turning on: with recoverPercent 1.5, a multiplier of 2
			// becomes 3 when on and returns to 2 when off.
			Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier /= _recoverPercent;
		}
		SkillInstance.alterToPlayerDamageEvent -= functionCalledWhenPlayerTakeDamage;
		Labyrinth.CalculateDisplayKiller();
	}

	void PerformPlayerAttackFunc()
	{
		bool bAttackModified = false;
		for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// Only monsters with aim power above 0.1 are scaled and animated, and only they
			// trigger the sound and the delay flag below.
			if(Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
			{
				Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackPercent;
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				bAttackModified = true;
			}
		}
		if(bAttackModified)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
		}
	}

	void functionCalledWhenPlayerTakeDamage(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack,
		int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		// Returning early leaves damage unscaled.
		if (IgnoreDamageType.IsIgnoreReduceDamageForActiveSkill(ignoreReduceDamage))
		{
			return;
		}

		// In testing the sound is skipped, but the damage is still scaled.
		if (isTesting == false)
		{
			AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
		}

		// For example, 100 damage with a damageTakenPercent of 0.7 becomes 70.
		damage = damage * _damageTakenPercent;
	}
}
