/// <summary>
/// When the enemy dies it leaves a curse: during the next drag every gem is invisible, until that
/// round ends.
/// </summary>
public class HideGemsWhenDead : HideAllGemWhenStartMoveGem
{
	public HideGemsWhenDead() : base(true, false)
	{
	}

	protected override void _Activate()
	{
		_enemyInstance.dieEvent += DieFunc;
	}

	protected override void _DeActivate()
	{
		_enemyInstance.dieEvent -= DieFunc;
	}

	void DieFunc(EnemyInstance enemyInstance)
	{
		if (enemyInstance.mData.haveEvolution)
			return;
		// The curse outlives the enemy, so it holds its own subscriptions until the round ends.
		SkillInstance.startMoveGemEvent += StartMove;
		SkillInstance.endWholeRoundEvent += Round;
	}

	protected override void Round()
	{
		SkillInstance.startMoveGemEvent -= StartMove;
		SkillInstance.endWholeRoundEvent -= Round;
		ShowGems(true);
	}
}
