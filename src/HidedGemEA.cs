using System.Collections.Generic;

/// <summary>
/// Each round every gem of the element has chance to be hidden: it keeps its place and colour
/// but shows nothing until the round ends.
/// </summary>
public class HidedGemEA : BossRuleEA
{
	readonly float _chance;
	readonly int _element;
	readonly List<PuzzleGem> hidden = new List<PuzzleGem>();

	public HidedGemEA(float chance, int element)
	{
		_chance = chance;
		_element = element;
	}

	protected override void _Activate()
	{
		base._Activate();
		Act();
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		Show();
	}

	void Show()
	{
		for (int i = 0; i < hidden.Count; i++)
		{
			hidden[i].isHided = false;
			hidden[i].myR.enabled = true;
		}
		hidden.Clear();
	}

	protected override void Act()
	{
		for (int i = 0; i < Puzzle.numOfPuzzleGem; i++)
		{
			PuzzleGem gem = Puzzle.protectedInstance.puzzleGems[i];
			if (gem.element == _element && !gem.isHided && RandLib.Range(0f, 1f, 8) < _chance)
			{
				gem.isHided = true;
				gem.myR.enabled = false;
				hidden.Add(gem);
			}
		}
	}

	protected override void Round()
	{
		Show();
		if (Alive(_enemyInstance))
			Act();
	}
}
