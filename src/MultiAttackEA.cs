/*
 * Repeats the enemy's attack: the turn's own attack counts as the first, and a coroutine adds the
 * others 0.2 s apart.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The enemy attacks numAttack times in a row, 0.2 s apart.
/// </summary>
public class MultiAttackEA : BossRuleEA
{
	readonly int _numAttack;

	public MultiAttackEA(int numAttack)
	{
		enemyAttributeType = EnemyAttributeType.multipleAttack;
		_numAttack = numAttack;
	}

	protected override void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
		// Lengthens the enemy's turn to cover the added attacks; with numAttack 3 it adds 0.4 s.
		additionalSeparateTime += (_numAttack - 1) * 0.2f;
		CoroutineControl.instance.StartCoroutine(MoreAttacks());
	}

	IEnumerator MoreAttacks()
	{
		for (int i = 1; i < _numAttack; i++)
		{
			yield return new WaitForSeconds(0.2f);
			// An attack is skipped if the enemy is dead, dying or hidden by then.
			if (!_enemyInstance.isDead && !_enemyInstance.waitingToDie && !_enemyInstance.hided)
				Labyrinth.instance.EnemyStartAttack(_enemyInstance);
		}
	}
}
