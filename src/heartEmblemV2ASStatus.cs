/*
 * Player status that multiplies every team member's recovery by a factor and lasts until a player
 * round starts without a heart having been eaten since the last one. Activate and DeActivate must
 * be paired, since one multiplies and the other divides by the same factor; an optional outcome
 * runs alongside.
 */
using UnityEngine;

public class heartEmblemV2ASStatus : PlayerStatus
{
	private float _maxMultiplier;
	private bool haveEatenHeart;
	private SkillOutcome _skillOutcome;

	public heartEmblemV2ASStatus(float maxMultiplier, int id, SkillOutcome skillOutcome, PlayerMonsterInstance playerMonserInstance)
	{
		this.id = id;
		this._maxMultiplier = maxMultiplier;
		this._skillOutcome = skillOutcome;
		this._playerMonsterInstance = playerMonserInstance;
	}

	/// <summary>
	/// Reads id, caster slot and multiplier, matching Save after its type code; the outcome comes
	/// from the skill built by initActiveSkill[id], which must be a heartEmblemV2AS.
	/// </summary>
	public heartEmblemV2ASStatus(int[] saveArray, ref int saveArrayCounter)
	{
		this.id = saveArray[saveArrayCounter++];
		this._playerMonsterInstance = Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]];
		this._maxMultiplier = saveArray[saveArrayCounter++] / 100f;
		this._skillOutcome = ( (heartEmblemV2AS)ActiveSkill.initActiveSkill[id]())._skillOutcome;
	}

	public override void Activate ()
	{
		iconIndex = IconIndex.ICON116;
		// The large count keeps the status from expiring by turns; StartProcessPlayerRoundFunc
		// ends it instead.
		turnLeft = 999999;
		grouping = (int)(StatusGrouping.HEART1);
		
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier *= _maxMultiplier;
		}
		
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.startProcessPlayerRoundEvent += StartProcessPlayerRoundFunc;

		if(_skillOutcome != null)
		{
			_skillOutcome.Activate(null, _playerMonsterInstance, false);
		}
	}
	
	public override void DeActivate ()
	{	
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier /= _maxMultiplier;
		}
		
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.startProcessPlayerRoundEvent -= StartProcessPlayerRoundFunc;

		if(_skillOutcome != null)
		{
			_skillOutcome.DeActivate();
		}
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if(element == Element.HEART)
		{
			haveEatenHeart = true;
		}
	}
	
	void StartProcessPlayerRoundFunc()
	{
		// Setting turnLeft to -1 ends the status; the flag is then cleared so each round needs a
		// new heart.
		if(!haveEatenHeart)
		{
			turnLeft = -1;
		}
		haveEatenHeart = false;
	}
			
	public override void Save (int[] saveArray, ref int saveArrayCounter)
	{
		// No turn count is saved because Activate resets it; a multiplier of 1.5 saves as 150.
		saveArray[saveArrayCounter++] = (int)StatusConstant.heartEmblemV2ASStatus;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = this._playerMonsterInstance.arrayIndex;
		saveArray[saveArrayCounter++] = (int)(this._maxMultiplier*100);
	}
}
