/*
 * Raises the _numEatenUntilMax threshold of the leader and helper passive skills while the status
 * lasts, for each one that is an AddElementAttackBaseOnNumGemAte_PS. Activate adds _increaseNum to
 * each matching passive and DeActivate subtracts the same amount. The two must each run once to
 * leave the thresholds as they were.
 */
using System;

public class IncreaseType3PassiveSkillMaxAttackStatus : PlayerStatus
{
	private readonly int _increaseNum;

	public IncreaseType3PassiveSkillMaxAttackStatus(int increaseNum, int numOfTurn, int id, int canCombineNumIn)
	{
		_increaseNum = increaseNum;
		turnLeft = numOfTurn;
		this.id = id;
		canCombineNum = canCombineNumIn;
	}

	/// <summary>
	/// Reads in the order Save writes after its 48 tag. Grouping and icon are set in Activate, so a
	/// loaded status gets them there.
	/// </summary>
	public IncreaseType3PassiveSkillMaxAttackStatus(int[] saveArray, ref int saveArrayCounter)
	{
		_increaseNum = saveArray[saveArrayCounter++];
		turnLeft = saveArray[saveArrayCounter++];
		id = saveArray[saveArrayCounter++];
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON153;
		grouping = 37;
		if ((Labyrinth.leaderPassiveSkill != null) && (Labyrinth.leaderPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS))
		{
			((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.leaderPassiveSkill)._numEatenUntilMax += _increaseNum;
		}
		if ((Labyrinth.helperPassiveSkill != null) && (Labyrinth.helperPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS))
		{
			((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.helperPassiveSkill)._numEatenUntilMax += _increaseNum;
		}
	}

	public override void DeActivate()
	{
		// Leader and helper are adjusted separately. Example: a threshold of 10 raised by 5 is
		// back to 10 after this runs.
		if ((Labyrinth.leaderPassiveSkill != null) && (Labyrinth.leaderPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS))
		{
			((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.leaderPassiveSkill)._numEatenUntilMax -= _increaseNum;
		}
		if ((Labyrinth.helperPassiveSkill != null) && (Labyrinth.helperPassiveSkill.type == PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS))
		{
			((AddElementAttackBaseOnNumGemAte_PS)Labyrinth.helperPassiveSkill)._numEatenUntilMax -= _increaseNum;
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 48;
		saveArray[saveArrayCounter++] = _increaseNum;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
	}
}
