/*
 * Counts the combos eaten in the current whole round. It is valid when the count lies in the
 * inclusive range from startRange to endRange, or outside that range when isReverse is set. The
 * count and the first-detect phase reset on activation and at each whole-round end.
 */
using UnityEngine;

public class SC_NumComboRangeAte : SkillConditionDuringComboRound
{
	private readonly int _startRange;

	private readonly int _endRange;

	private readonly bool _isReverse;

	private readonly bool _onlyCountFirstDetect;

	private int _achievedNum;

	private bool duringFirstDetect;

	public SC_NumComboRangeAte(int startRange, int endRange, bool onlyCountFirstDetect, bool isReverse = false)
	{
		_startRange = startRange;
		_endRange = endRange;
		_onlyCountFirstDetect = onlyCountFirstDetect;
		_isReverse = isReverse;
	}

	protected override void _Activate()
	{
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.eventCalledBeforeNewGemMoveDown += FirstGemMoveDownFunc;
		_achievedNum = 0;
		duringFirstDetect = true;
	}

	protected override void _DeActivate()
	{
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.eventCalledBeforeNewGemMoveDown -= FirstGemMoveDownFunc;
	}

	public override bool IsValid()
	{
		bool flag = false;
		if (_achievedNum >= _startRange && _achievedNum <= _endRange)
		{
			flag = true;
		}
		if (_isReverse)
		{
			flag = !flag;
		}
		return flag;
	}

	private void EndWholeRoundFunc()
	{
		_achievedNum = 0;
		duringFirstDetect = true;
	}

	private void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		// With onlyCountFirstDetect, only combos eaten before new gems first move down are
		// counted. For example, three combos before the drop and two after give 3 rather than 5.
		if (_onlyCountFirstDetect)
		{
			if (duringFirstDetect)
			{
				_achievedNum++;
			}
		}
		else
		{
			_achievedNum++;
		}
	}

	private void FirstGemMoveDownFunc()
	{
		duringFirstDetect = false;
	}
}
