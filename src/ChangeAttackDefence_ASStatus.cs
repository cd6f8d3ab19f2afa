/*
 * Timed player status that, while active, scales the attack power of each attacking monster by one
 * rate and the damage the player takes by another. Activate subscribes both handlers to
 * SkillInstance events and DeActivate removes them, so the two must be called as a pair; both
 * refresh the killer display.
 */
using UnityEngine;

public class ChangeAttackDefence_ASStatus : PlayerStatus
{
	float _attackRate;
	float _damageTakenRate;

	public ChangeAttackDefence_ASStatus(float attackRate, float damageTakenRate, int numOfTurn, int id)
	{
		this.turnLeft = numOfTurn;
		this.id = id;
		this._attackRate = attackRate;
		this._damageTakenRate = damageTakenRate;
	}


	/// <summary>
	/// Reads the four values Save writes after its type code, in the same order; rates are stored
	/// as hundredths, so a saved 150 gives back 1.5.
	/// </summary>
	public ChangeAttackDefence_ASStatus(int[] saveArray, ref int saveArrayCounter)
	{
		turnLeft = saveArray[saveArrayCounter++];
		id = saveArray[saveArrayCounter++];
		this._attackRate = saveArray[saveArrayCounter++] / 100f;
		this._damageTakenRate = saveArray[saveArrayCounter++] / 100f;
	}
	
	public override void Activate ()
	{
		iconIndex = IconIndex.ICON119;
		grouping = 27;
		SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
		SkillInstance.alterToPlayerDamageEvent += functionCalledWhenPlayerTakeDamage;

		Labyrinth.CalculateDisplayKiller();
	}
	
	public override void DeActivate ()
	{
		SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
		SkillInstance.alterToPlayerDamageEvent -= functionCalledWhenPlayerTakeDamage;

		Labyrinth.CalculateDisplayKiller();
	}

	public override void Save (int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = (int)StatusConstant.ChangeAttackDefence_ASStatus;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		// The cast truncates, so a rate of 0.333 saves as 33 and reloads as 0.33.
		saveArray[saveArrayCounter++] = (int)(this._attackRate * 100);
		saveArray[saveArrayCounter++] = (int)(this._damageTakenRate * 100);
	}

	void PerformPlayerAttackFunc()
	{
		bool aMonsterHaveAttack = false;
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// Monsters with aim power above 0.1 count as attacking; at a rate of 2, an aim power
			// of 300 becomes 600.
			if(Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
			{
				Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * this._attackRate;
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				aMonsterHaveAttack = true;
			}
		}

		if(aMonsterHaveAttack)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
		}
	}


	void functionCalledWhenPlayerTakeDamage(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		// Damage flagged to skip active-skill reductions is left unchanged; test calls still scale
		// the damage but play no sound.
		if(IgnoreDamageType.IsIgnoreReduceDamageForActiveSkill(ignoreReduceDamage))
		{
			return;
		}
		if(!isTesting)
		{
			AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
		}
		damage = damage * this._damageTakenRate;
	}
}
