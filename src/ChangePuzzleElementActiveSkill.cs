using System.Collections.Generic;

/// <summary>
/// Turns the board gems of the given elements into _toElement, as Lv2 gems when toLv2 is set. The
/// other board skills reuse its gem picking: IsChanged chooses the gems, _maxNumGem caps how many
/// change (a random pick), a _toElement of -1 drops new random gems and 0 keeps the element.
/// </summary>
public class ChangePuzzleElementActiveSkill : ChangeGemElementActiveSkillParent
{
	protected int[] _fromElement;
	protected int _toElement;
	protected bool _toLv2;
	protected int _maxNumGem = LabyrinthConstants.NUM_PUZZLE;
	protected int _effectType = 4;
	protected int _randomSequence = 4;

	public ChangePuzzleElementActiveSkill(int fromElement, int toElement, bool toLv2) : this(new int[] { fromElement }, toElement, toLv2)
	{
	}

	public ChangePuzzleElementActiveSkill(int[] fromElement, int toElement, bool toLv2)
	{
		_fromElement = fromElement;
		_toElement = toElement;
		_toLv2 = toLv2;
	}

	protected virtual bool IsChanged(PuzzleGem gem)
	{
		return System.Array.IndexOf(_fromElement, gem.element) != -1;
	}

	/// <summary>
	/// Board indices of the changeable gems that IsChanged accepts.
	/// </summary>
	protected int[] Candidates()
	{
		List<int> result = new List<int>();
		foreach (int i in GetPuzzleGemIndex())
			if (IsChanged(Puzzle.protectedInstance.puzzleGems[i]))
				result.Add(i);
		return result.ToArray();
	}

	protected int[] Pick()
	{
		int[] gems = Candidates();
		return gems.Length > _maxNumGem ? RandLib.Shuffle(gems, gems.Length, _maxNumGem, _randomSequence) : gems;
	}

	public override bool CheckCanUse()
	{
		return Candidates().Length > 0;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		ChangeGems(Pick(), _toElement, _toLv2, _effectType);
	}

	public static void ChangeGems(int[] gems, int toElement, bool toLv2, int effectType = 4)
	{
		AudioController.sfx.Play(Sound1.instance.skill_changeElement);
		if (toElement != 0)
			Puzzle.SkillChangeElement(gems, toElement, false, gems.Length, effectType);
		if (toLv2)
			Puzzle.SkillChangeLV(gems, gems.Length, effectType);
	}

	/// <summary>
	/// Column (0 to 5) and row (0 to 4) of a board index; the last gem is column 0 of row 0.
	/// </summary>
	public static int Column(int index)
	{
		return (Puzzle.numOfPuzzleGem - 1 - index) % 6;
	}

	public static int Row(int index)
	{
		return (Puzzle.numOfPuzzleGem - 1 - index) / 6;
	}
}
