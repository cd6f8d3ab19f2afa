/// <summary>
/// Erases the middle row of the board; its gems charge the team as if eaten, and new random gems
/// drop in their place.
/// </summary>
public class EraseMiddleRowAndAddDamage : ChangePuzzleElementActiveSkill
{
	public EraseMiddleRowAndAddDamage() : base(new int[0], -1, false)
	{
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return Row(System.Array.IndexOf(Puzzle.protectedInstance.puzzleGems, gem)) == 2;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		int[] gems = Candidates();
		foreach (int i in gems)
		{
			PuzzleGem gem = Puzzle.protectedInstance.puzzleGems[i];
			Labyrinth.instance.EatGem(1, gem.gemLv == 2 ? 1 : 0, gem.element, gem.myT.position, false, 1f, 0f, false);
		}
		ChangeGems(gems, _toElement, false);
	}
}
