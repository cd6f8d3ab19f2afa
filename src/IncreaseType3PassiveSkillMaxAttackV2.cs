/*
 * Skill definition for an element-specific threshold increase; its grouping is 37 plus the
 * element, so each element has its own grouping value. CheckCanUse allows the skill only when both
 * leader and helper passives are AddElementAttackBaseOnNumGemAte_PS of this element, and each has
 * already eaten at least its current _numEatenUntilMax gems. Activate then adds an
 * IncreaseType3PassiveSkillMaxAttackV2Status for the caster.
 */
using System;

public class IncreaseType3PassiveSkillMaxAttackV2 : PlayerStatusActiveSkill
{
	private readonly int _increaseNum;

	public int _element;

	public IncreaseType3PassiveSkillMaxAttackV2(int element, int increaseNum, int numOfTurn, int id, int canCombineNum = 0)
	{
		_increaseNum = increaseNum;
		_numOfTurn = numOfTurn;
		_id = id;
		_grouping = 37 + element;
		_canCombineNum = canCombineNum;
		_element = element;
	}

	public override bool CheckCanUse()
	{
		AddElementAttackBaseOnNumGemAte_PS ps4 = null;
		AddElementAttackBaseOnNumGemAte_PS ps3 = null;
		if ((Labyrinth.leaderPassiveSkill != null) && (Labyrinth.leaderPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS) && (((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.leaderPassiveSkill)._element == _element))
		{
			ps4 = (AddElementAttackBaseOnNumGemAte_PS)Labyrinth.leaderPassiveSkill;
		}
		if ((Labyrinth.helperPassiveSkill != null) && (Labyrinth.helperPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS) && (((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.helperPassiveSkill)._element == _element))
		{
			ps3 = (AddElementAttackBaseOnNumGemAte_PS)Labyrinth.helperPassiveSkill;
		}
		// If either passive is missing or belongs to another element, the skill cannot be used.
		if ((ps4 == null) || (ps3 == null))
		{
			return false;
		}
		// Example: 8 gems eaten against a threshold of 10 returns false, while 10 or more passes.
		if (ps4.totalNumGemAte < ps4._numEatenUntilMax)
		{
			return false;
		}
		if (ps3.totalNumGemAte < ps3._numEatenUntilMax)
		{
			return false;
		}
		return true;
	}

	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		SkillInstance.lab.AddStatus(new IncreaseType3PassiveSkillMaxAttackV2Status(_element, _increaseNum, _numOfTurn, _id, _canCombineNum, playerMonsterInstance), true);
	}
}
