/// <summary>
/// While the erased-bomb freeze lasts the whole board is dealt anew at the start of each enemy
/// round.
/// </summary>
public class SO_ChangeAllGemBombBoss : SO_HaveErasedBombGemBoss
{
	protected override void _FreezeAction()
	{
		SkillInstance.startProcessEnemyRoundEvent += StartProcessEnemyRoundFunc;
	}

	protected override void _UnFreezeAction()
	{
		SkillInstance.startProcessEnemyRoundEvent -= StartProcessEnemyRoundFunc;
	}

	void StartProcessEnemyRoundFunc()
	{
		Puzzle.instance.RandomiseAllElements();
	}
}
