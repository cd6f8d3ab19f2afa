/// <summary>
/// Base for bomb-boss outcomes that punish erasing a bomb. Activated with the BombGemV2EA that
/// owns the bombs: the first bomb the player erases starts the freeze action, which holds until
/// the next player round starts. Bombs removed by an erase gem do not count.
/// </summary>
public abstract class SO_HaveErasedBombGemBoss : SkillOutcome
{
	protected BombGemV2EA bossSkill;
	private bool frozen;

	protected abstract void _FreezeAction();
	protected abstract void _UnFreezeAction();

	protected override void _Activate()
	{
		bossSkill = (BombGemV2EA)_enemyAttribute;
		bossSkill.erasedBombEvent += ErasedBombFunc;
		SkillInstance.startProcessPlayerRoundEvent += UnFreeze;
	}

	protected override void _DeActivate()
	{
		bossSkill.erasedBombEvent -= ErasedBombFunc;
		SkillInstance.startProcessPlayerRoundEvent -= UnFreeze;
		UnFreeze();
	}

	/// <summary>
	/// Every bomb spreads to the free gems left, right, above and below it. Bombs made here do not
	/// spread again in the same call.
	/// </summary>
	public void InfectAll()
	{
		PuzzleGem[] bombs = ArrayLib.Extract(bossSkill.gemWithBomb, 0, bossSkill.gemWithBombCounter);
		foreach (PuzzleGem bomb in bombs)
		{
			int index = System.Array.IndexOf(Puzzle.protectedInstance.puzzleGems, bomb);
			int x = index % 6, y = index / 6;
			bossSkill.CreateBomb(x - 1, y);
			bossSkill.CreateBomb(x + 1, y);
			bossSkill.CreateBomb(x, y - 1);
			bossSkill.CreateBomb(x, y + 1);
		}
	}

	private void ErasedBombFunc(bool isErasedByErasedGem)
	{
		if (isErasedByErasedGem || frozen)
			return;
		frozen = true;
		_FreezeAction();
	}

	private void UnFreeze()
	{
		if (!frozen)
			return;
		frozen = false;
		_UnFreezeAction();
	}
}
