/// <summary>
/// When the enemy dies it leaves a curse: during the next drag every gem is invisible, until that
/// round ends.
/// </summary>
public class HideGemsWhenDead : HideAllGemWhenStartMoveGem
{
	public HideGemsWhenDead() : base(true, false)
	{
		hideOnStart = false;
	}

	protected override void Died()
	{
		// The curse outlives the rule, so it holds its own subscriptions until the round ends.
		hideOnStart = true;
		SkillInstance.startMoveGemEvent += StartMove;
		SkillInstance.endWholeRoundEvent += Round;
	}

	protected override void Round()
	{
		ShowGems(true);
		if (!hideOnStart)
			return;
		SkillInstance.startMoveGemEvent -= StartMove;
		SkillInstance.endWholeRoundEvent -= Round;
	}
}
