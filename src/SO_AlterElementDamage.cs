/*
 * Scales the damage dealt to this outcome's own enemy when the hit's element is in a configured
 * list, by hooking the shared enemy-damage event between activation and deactivation.
 */
using UnityEngine;
using System;

public class SO_AlterElementDamage : SkillOutcome {
	
	readonly int[] _alterTheseElements;
	readonly float _damagePercent;
	
	public SO_AlterElementDamage(int[] alterTheseElements, float damagePercent)	{
		_alterTheseElements = alterTheseElements;
		_damagePercent = damagePercent;
	}

	override protected void _Activate() {
		SkillInstance.alterToEnemyDamageEvent+=AlterToEnemyDamageFunc;
	}

	override protected void _DeActivate() {
		SkillInstance.alterToEnemyDamageEvent-=AlterToEnemyDamageFunc;
	}
	
	void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting = false, int attackType = -1)	{
		
		// Hits on other enemies, and hits with attack type 1, pass through unchanged.
		if (enemyInstance == _enemyInstance && attackType != 1)
		{
			if (Array.IndexOf(_alterTheseElements, element) != -1)
			{
				// The change is multiplicative, so 0.5 turns a 200 hit into 100.
				damage *= _damagePercent;
			}
		}
	}
	
}
