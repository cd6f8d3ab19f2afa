/*
 * Condition that becomes valid once any combo eaten this round contains a gem whose element
 * differs from the combo's own element. It resets on activation and at each whole-round end.
 */
using UnityEngine;

public class SC_HaveEatenFakeGem : SkillConditionDuringComboRound
{
	private bool _haveEatenFakeGem;

	protected override void _Activate()
	{
		SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
		SkillInstance.eatComboEvent += EatComboFunc;
		_haveEatenFakeGem = false;
	}

	protected override void _DeActivate()
	{
		SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
		SkillInstance.eatComboEvent -= EatComboFunc;
	}

	public override bool IsValid()
	{
		return _haveEatenFakeGem;
	}

	private void EndWholeRoundFunc()
	{
		_haveEatenFakeGem = false;
	}

	private void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if (!_haveEatenFakeGem)
		{
			// Only the first numEaten entries of eatenGem are checked, and the flag stays set
			// until the round ends.
			for (int i = 0; i < numEaten; i++)
			{
				if (eatenGem[i].element != element)
				{
					_haveEatenFakeGem = true;
				}
			}
		}
	}
}
