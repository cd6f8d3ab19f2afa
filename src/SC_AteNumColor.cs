using UnityEngine;

/// <summary>
/// Holds once gems of at least numColor different elements have been eaten this round; hearts
/// count only with includeHeart, and with onlyCountFirstDetect cascades are left out.
/// </summary>
public class SC_AteNumColor : SkillConditionDuringComboRound
{
	readonly int _numColor;
	readonly bool _includeHeart;
	readonly bool _onlyCountFirstDetect;
	bool[] ateElement = new bool[Element.NUM_ELEMENT];
	bool duringFirstDetect = true;

	public SC_AteNumColor(int numColor, bool includeHeart, bool onlyCountFirstDetect)
	{
		_numColor = numColor;
		_includeHeart = includeHeart;
		_onlyCountFirstDetect = onlyCountFirstDetect;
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
		int count = 0;
		for (int e = 1; e < Element.NUM_ELEMENT; e++)
			if (ateElement[e] && (_includeHeart || e != Element.HEART))
				count++;
		return count >= _numColor;
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (duringFirstDetect || !_onlyCountFirstDetect)
			ateElement[element] = true;
	}

	void FirstGemMoveDownFunc()
	{
		duringFirstDetect = false;
	}

	void EndWholeRoundFunc()
	{
		ateElement = new bool[Element.NUM_ELEMENT];
		duringFirstDetect = true;
	}
}
