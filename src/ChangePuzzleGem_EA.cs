using System.Collections.Generic;

/// <summary>
/// At the start of every enemy round numRow rows' worth of gems (six each) turn into toElement,
/// taken at random among gems of fromElement, or among gems of any other element when fromElement
/// is -1. With toLv2 they turn into level-two gems.
/// </summary>
public class ChangePuzzleGem_EA : BossRuleEA
{
	readonly int _toElement;
	readonly int _numRow;
	readonly bool _toLv2;
	readonly int _fromElement;

	public ChangePuzzleGem_EA(int toElement, int numRow, bool toLv2, int fromElement)
	{
		_toElement = toElement;
		_numRow = numRow;
		_toLv2 = toLv2;
		_fromElement = fromElement;
	}

	protected override void _Activate()
	{
		base._Activate();
		SkillInstance.startProcessEnemyRoundEvent += Act;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		SkillInstance.startProcessEnemyRoundEvent -= Act;
	}

	protected override void Act()
	{
		List<int> gems = new List<int>();
		for (int i = Puzzle.numOfPuzzleGem - 1, count = 0; count < 30; i--, count++)
		{
			PuzzleGem gem = Puzzle.protectedInstance.puzzleGems[i];
			if ((_fromElement == -1 ? gem.element != _toElement : gem.element == _fromElement) && gem.cannotBeChangedBySkill.isFalse)
				gems.Add(i);
		}
		int numChange = UnityEngine.Mathf.Min(_numRow * 6, gems.Count);
		if (numChange == 0 || !Alive(_enemyInstance))
			return;
		Puzzle.SkillChangeElement(RandLib.Shuffle(gems.ToArray(), gems.Count, numChange, 4), _toElement, _toLv2, numChange, 4);
	}
}
