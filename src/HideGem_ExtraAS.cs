/// <summary>
/// Hides up to numGem random gems that are not hidden yet.
/// </summary>
public class HideGem_ExtraAS : ChangePuzzleElementActiveSkill
{
	public HideGem_ExtraAS(int numGem) : base(new int[0], 0, false)
	{
		_maxNumGem = numGem;
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return !gem.isHided;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		foreach (int i in Pick())
		{
			Puzzle.protectedInstance.puzzleGems[i].isHided = true;
			Puzzle.protectedInstance.puzzleGems[i].DisableIcon();
		}
	}
}
