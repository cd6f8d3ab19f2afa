/*
 * Lowers the defence of battle-zone enemies by registering a multiplier with each enemy's defence
 * manager, keyed by this outcome, and removing it by the same key. In one mode the multiplier is
 * applied at the start of each player round while the outcome is valid, and removed at the end of
 * the whole round. In the other mode it is applied at once and reapplied whenever a battle zone is
 * entered.
 */
using UnityEngine;
using System.Collections.Generic;

public class SO_ReduceEnemeyDefence : SkillOutcome {
	
	readonly float _defencePercentLeft;
	readonly bool _checkValidAfterMoveGem;
	
	public SO_ReduceEnemeyDefence(float defencePercentLeft, bool checkValidAfterMoveGem)	{
		_defencePercentLeft = defencePercentLeft;
		_checkValidAfterMoveGem = checkValidAfterMoveGem;
	}
	
	override protected void _Activate() {
		
		if (_checkValidAfterMoveGem)
		{
			SkillInstance.endWholeRoundEvent+=EndWholeRoundFunc;
			SkillInstance.startProcessPlayerRoundEvent+=StartProcessPlayerRoundFunc;
		}
		else
		{
			SkillInstance.enterBattleZoneEvent+=EnterBattleZoneFunc;
			for (int i=0; i<Labyrinth.BattleZoneEnemy.Count; i++)
			{
				// The multiplier is applied to the current enemies straight away.
				Labyrinth.BattleZoneEnemy[i].mData.mDefenceManager.Multiply(_defencePercentLeft, this);
			}
		}
	}

	override protected void _DeActivate() {
		
		if (_checkValidAfterMoveGem)
		{
			SkillInstance.endWholeRoundEvent-=EndWholeRoundFunc;
			SkillInstance.startProcessPlayerRoundEvent-=StartProcessPlayerRoundFunc;
		}
		else
		{
			SkillInstance.enterBattleZoneEvent-=EnterBattleZoneFunc;
		}
		// Removal from the current battle-zone enemies runs in both modes.
		for (int i=0; i<Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].mData.mDefenceManager.Remove(this);
		}
	}
	
	void EnterBattleZoneFunc()
	{
		for (int i=0; i<Labyrinth.BattleZoneEnemy.Count; i++)
		{
			// Each enemy's entry for this outcome is removed before being added again.
			Labyrinth.BattleZoneEnemy[i].mData.mDefenceManager.Remove(this);
			Labyrinth.BattleZoneEnemy[i].mData.mDefenceManager.Multiply(_defencePercentLeft, this);
		}
	}
	
	void StartProcessPlayerRoundFunc()	{
		
		// While the outcome is not valid, that round's enemies keep their defence.
		if (!_isValidDelegate())
			return;
		
		for (int i=0; i<Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].mData.mDefenceManager.Multiply(_defencePercentLeft, this);
		}
	}
	
	
	void EndWholeRoundFunc()	{
		for (int i=0; i<Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].mData.mDefenceManager.Remove(this);
		}
	}
}
