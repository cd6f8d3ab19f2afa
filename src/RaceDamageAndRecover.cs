/*
 * Attack skill that hits every enemy for a base damage times the number of team members of one
 * race, and can heal the player by kills. The heal handler is subscribed before the attack starts
 * and removes itself after its first call.
 */
using UnityEngine;
using System.Collections;

public class RaceDamageAndRecover : ActiveSkill
{
	float _damage;
	bool _considerDefence;
	int countSameRace;
	float _recover;
	readonly int _race;

	public RaceDamageAndRecover (int race, float damage, bool considerDefence = true, float recover = 0)
	{
		_damage = damage;
		_considerDefence = considerDefence;
		isAttackSkill = true;
		_recover = recover;
		this._race = race;
	}
	
	public override void Activate (PlayerMonsterInstance playerMonster)
	{
		countSameRace = 0;

		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			if(Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
			{
				countSameRace++;
			}
		}

		SkillInstance.getHurtDamageEvent += Heal;
		CoroutineControl.instance.StartCoroutine(Attack(playerMonster));
	}

	IEnumerator Attack(PlayerMonsterInstance playerMonster)
	{
		// The attack runs after one yield; with 3 matching members and 1000 base damage it deals
		// 3000.
		yield return new WaitForSeconds(0);
			
		float finalDamge = countSameRace * _damage;
		SkillInstance.lab.DamageAllEnemy(finalDamge, playerMonster.mData.mElement, playerMonster, _considerDefence, false, false);
	}

	void Heal(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType)
	{
		// Only whether _recover is nonzero matters. Each enemy with HP above zero and no more than
		// the damage counts as a kill and heals 20% of max HP, so 2 kills heal 40%.
		if(_recover != 0)
		{
			
			int killNum = 0;
			for(int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			{
				if(damage >= Labyrinth.BattleZoneEnemy[i].mData.mCurrentHP && Labyrinth.BattleZoneEnemy[i].mData.mCurrentHP > 0)
				{
					killNum++;
				}
			}
			
			Labyrinth.playerHealingDisplayHandler.GetHeal((killNum * 0.2f) * PlayerData.mMaxHP, false, false);
			Labyrinth.instance.ApplyEffectToPlayer((killNum * PlayerData.mMaxHP * 0.2f), false);
			
			CoroutineControl.instance.StartCoroutine(EndHeal());
		}
		
		// The game is saved whether or not healing ran.
		RestoreGameplay.SaveGame(false);
		
		SkillInstance.getHurtDamageEvent -= Heal;
	}
	
	IEnumerator EndHeal()
	{
		yield return new WaitForSeconds(.5f);
		Labyrinth.playerHealingDisplayHandler.EndDisplay(null);
	}
}
