/*
 * Scales every damage dealt to the player by a fixed factor through `alterToPlayerDamageEvent`.
 * Activate also recalculates `Labyrinth`'s display.
 */
using UnityEngine;

public class AlterDamagePS : PassiveSkill2
{
	float _alterPercentage;
	public AlterDamagePS(float alterPercentage)
	{ // higher percentage, more damage
		_alterPercentage = alterPercentage;
	}

	public override void Activate (PlayerMonsterInstance caster)
	{ // 神酒生現火
		SkillInstance.alterToPlayerDamageEvent += functionCalledWhenPlayerTakeDamage;

		Labyrinth.CalculateDisplayKiller();
	}

	void functionCalledWhenPlayerTakeDamage(ref float damage, EnemyInstance enemyInstance, int element,
		bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect,
		bool isTesting)
	{
		if (ignoreIncreaseDamage)
			return;

		if (!isTesting)
		{
			// The sound is skipped for test calculations, but the damage is still scaled.
			AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
		}

		// A factor of 1.2 turns 100 damage into 120, and 0.5 turns it into 50. Damage flagged with
		// ignoreIncreaseDamage was returned above unchanged.
		damage = damage * _alterPercentage;
	}
}
