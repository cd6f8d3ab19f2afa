/*
 * Records, for each of six player slots, which enemy instances were hit, ignoring repeats.
 * Whenever a slot's distinct count passes RestoreGameplay.activeAttackNumMax for that player, it
 * raises that maximum. Reset empties every slot and counter.
 */
using UnityEngine;

public class CountActiveSkillAttackNum : MonoBehaviour 
{
	
	static EnemyInstance[][] enemyInstanceAttack = { new EnemyInstance[8],new EnemyInstance[8],new EnemyInstance[8], new EnemyInstance[8],new EnemyInstance[8],new EnemyInstance[8],
	};
	
	static int[] counter = new int[6];
	
	public static void Add (int playerIndex, EnemyInstance enemyInstance) 
	{
		// A negative IndexOf means this enemy is not yet recorded for the player, so a repeated
		// hit leaves the count unchanged.
		if(System.Array.IndexOf (enemyInstanceAttack[playerIndex], enemyInstance) < 0){ 
			enemyInstanceAttack[playerIndex][counter[playerIndex]++] = enemyInstance;
			if(counter[playerIndex] > RestoreGameplay.activeAttackNumMax[playerIndex]) RestoreGameplay.activeAttackNumMax[playerIndex] = counter[playerIndex];
		}
	}
	
	public static void Reset () {
		for(int i = 0; i < enemyInstanceAttack.Length; i++){ 
			enemyInstanceAttack[i] = new EnemyInstance[8];
		}
		counter = new int[6];
	}
}
