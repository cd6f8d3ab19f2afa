/*
 * While active, this hooks the enemy-damage alteration event and sets its ref ignoreElement flag
 * to true whenever an attacker is given; a null attacker leaves it unchanged.
 */
using UnityEngine;


public class SO_IgnoreElementCalcuation : SkillOutcome
{
	public SO_IgnoreElementCalcuation ()
	{

	}

	protected override void _Activate()
	{
		SkillInstance.alterToEnemyDamage00Event += AlterToEnemyDamage00Func;
	}
	
	protected override void _DeActivate()
	{
		SkillInstance.alterToEnemyDamage00Event -= AlterToEnemyDamage00Func;
	}
	
	private void AlterToEnemyDamage00Func(PlayerMonsterInstance attacker, ref float damage, int element ,EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
	{
		if (attacker != null)
		{
			ignoreElement = true;
		}
	}
}
