/*
 * For one whole round, raises the aim power of the player's monsters by a factor that grows with
 * the gems eaten in combos and is capped, applying it when the player attacks. Activation resets
 * the factor to 1 and opens the first-detect window, which closes when new gems first move down.
 * The end of the whole round unsubscribes every handler.
 */
using UnityEngine;

public class SO_IncreaseAttackByGem : SkillOutcome {
	
	readonly float _attackPercentLeft;
	readonly bool _onlyCountFirstDetect;
	
	float _attackPercent;
	bool duringFirstDetect;
	
	public SO_IncreaseAttackByGem(float attackPercentLeft, bool onlyCountFirstDetect)	{
		_attackPercentLeft = attackPercentLeft;
		_onlyCountFirstDetect = onlyCountFirstDetect;
	}
	
	protected override void _Activate() {
		
		SkillInstance.eatComboEvent+=EatComboFunc;
		SkillInstance.endWholeRoundEvent += _DeActivate;
		SkillInstance.eventCalledBeforeNewGemMoveDown+=FirstGemMoveDownFunc;
		SkillInstance.performPlayerAttackEvent+=PerformPlayerAttackFunc;
		
		_attackPercent = 1;
		
		duringFirstDetect=true;
	}

	protected override void _DeActivate() {
		
		SkillInstance.eatComboEvent-=EatComboFunc;
		SkillInstance.endWholeRoundEvent -= _DeActivate;
		SkillInstance.eventCalledBeforeNewGemMoveDown-=FirstGemMoveDownFunc;
		SkillInstance.performPlayerAttackEvent-=PerformPlayerAttackFunc;
		
		duringFirstDetect =false;
	}
	
	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		// When onlyCountFirstDetect is set, only matches made before new gems first move down are counted.
		if (!_onlyCountFirstDetect || duringFirstDetect)
		{
			// Example: at 0.02 per gem, eating 5 gems adds 0.1, giving a factor of 1.1.
			_attackPercent += numEaten*_attackPercentLeft;
		}
	}
	
	void PerformPlayerAttackFunc() {
		
		bool haveChangedDamage = false;
		
		// The factor is capped at the value for 30 gems; at 0.02 per gem it stops at 1.6.
		if (_attackPercent > 1+ (_attackPercentLeft * 30))
		{
			_attackPercent = 1+(_attackPercentLeft*30);
		}

		for (int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// Monsters with aim power of 0.1 or below are skipped and keep their value.
			if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)	{
				Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackPercent;
			
				Labyrinth.LevelPlayerMonster[i].JumpDigital();
				haveChangedDamage = true;
			}
		}
		
		// The player's attack is delayed only when at least one monster was boosted.
		if (haveChangedDamage)
			Labyrinth.delayPlayerAttack = true;
	}
	
	void FirstGemMoveDownFunc()	{
		duringFirstDetect = false;
	}
}
