/// <summary>
/// While the erased-bomb freeze lasts no team monster can use its active skill.
/// </summary>
public class SO_BlockActiveSkillBombBoss : SO_HaveErasedBombGemBoss
{
	protected override void _FreezeAction()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].playerCanUseSkill.SetFalse(this);
	}

	protected override void _UnFreezeAction()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			Labyrinth.LevelPlayerMonster[i].playerCanUseSkill.SetTrue(this);
	}
}
