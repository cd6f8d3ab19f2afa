using UnityEngine;

/// <summary>
/// Valid once at least num combos were eaten this round; with isReverse, valid while fewer were.
/// onlyCountFirstDetect ignores combos from falling gems, and includeAdditionalCombo adds the combos
/// skills granted. The count starts over when the whole round ends.
/// </summary>
public class SC_NumComboAte : SkillConditionDuringComboRound
{
	readonly int _num;
	readonly bool _onlyCountFirstDetect;
	readonly bool _includeAdditionalCombo;
	readonly bool _isReverse;
	protected int _achievedNum;
	bool _duringFirstDetect;

	public SC_NumComboAte(int num, bool onlyCountFirstDetect, bool includeAdditionalCombo, bool isReverse)
	{
		_num = num;
		_onlyCountFirstDetect = onlyCountFirstDetect;
		_includeAdditionalCombo = includeAdditionalCombo;
		_isReverse = isReverse;
	}

	protected override void _Activate()
	{
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.eventCalledBeforeNewGemMoveDown += FirstGemMoveDownFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		EndWholeRoundFunc();
	}

	protected override void _DeActivate()
	{
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.eventCalledBeforeNewGemMoveDown -= FirstGemMoveDownFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	public override bool IsValid()
	{
		int achieved = _achievedNum + (_includeAdditionalCombo ? Puzzle.instance.additionalCombo : 0);
		return (achieved >= _num) != _isReverse;
	}

	/// <summary>
	/// Adds one eaten combo to the count.
	/// </summary>
	protected virtual void Count(int numEaten, int element)
	{
		_achievedNum++;
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (_duringFirstDetect || !_onlyCountFirstDetect)
			Count(numEaten, element);
	}

	void FirstGemMoveDownFunc()
	{
		_duringFirstDetect = false;
	}

	void EndWholeRoundFunc()
	{
		_achievedNum = 0;
		_duringFirstDetect = true;
	}
}
