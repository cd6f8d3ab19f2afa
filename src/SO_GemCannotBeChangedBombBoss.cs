/// <summary>
/// While the erased-bomb freeze lasts no gem on the board can be changed by a skill.
/// </summary>
public class SO_GemCannotBeChangedBombBoss : SO_HaveErasedBombGemBoss
{
	protected override void _FreezeAction()
	{
		for (int i = 0; i < Puzzle.numOfPuzzleGem; i++)
			Puzzle.protectedInstance.puzzleGems[i].cannotBeChangedBySkill.SetTrue(this);
	}

	protected override void _UnFreezeAction()
	{
		for (int i = 0; i < Puzzle.numOfPuzzleGem; i++)
			Puzzle.protectedInstance.puzzleGems[i].cannotBeChangedBySkill.SetFalse(this);
	}
}
