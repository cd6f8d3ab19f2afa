/// <summary>
/// Base for active skills that change the element of board gems.
/// </summary>
public abstract class ChangeGemElementActiveSkillParent : ActiveSkill
{
	/// <summary>
	/// The board indices this skill may change: all of them, less those that
	/// changeGemElementActiveSkillEvent handlers (such as bosses) take out.
	/// </summary>
	public int[] GetPuzzleGemIndex()
	{
		int[] puzzleIndex = new int[LabyrinthConstants.NUM_PUZZLE];
		for (int i = 0; i < puzzleIndex.Length; i++)
			puzzleIndex[i] = i;
		SkillInstance.ChangeGemElementActiveSkillEvent(ref puzzleIndex, activeSkillType);
		return puzzleIndex;
	}

	/// <summary>
	/// Usable while at least one gem may be changed.
	/// </summary>
	public override bool CheckCanUse()
	{
		return GetPuzzleGemIndex().Length > 0;
	}
}
