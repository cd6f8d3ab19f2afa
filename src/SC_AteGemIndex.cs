using UnityEngine;

/// <summary>
/// Watches the first numGem board positions, counted from the last gem: holds once all of them
/// (isAllMet) or any of them have been eaten this round. With 30, all of a 6x5 board must go.
/// </summary>
public class SC_AteGemIndex : SkillConditionDuringComboRound
{
	readonly int _numGem;
	readonly bool _isAllMet;
	bool[] eaten;

	public SC_AteGemIndex(int numGem, bool isAllMet)
	{
		_numGem = numGem;
		_isAllMet = isAllMet;
	}

	protected override void _Activate()
	{
		SkillInstance.eatComboEvent += EatComboFunc;
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		EndWholeRoundFunc();
	}

	protected override void _DeActivate()
	{
		SkillInstance.eatComboEvent -= EatComboFunc;
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
	}

	public override bool IsValid()
	{
		int count = 0;
		for (int i = 0; i < eaten.Length; i++)
			if (eaten[i])
				count++;
		return _isAllMet ? count == eaten.Length : count > 0;
	}

	void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		for (int i = 0; i < eatenGem.Length; i++)
		{
			int position = Puzzle.numOfPuzzleGem - 1 - System.Array.IndexOf(Puzzle.instance.puzzleGems, eatenGem[i]);
			if (position < _numGem)
				eaten[position] = true;
		}
	}

	void EndWholeRoundFunc()
	{
		eaten = new bool[_numGem];
	}
}
