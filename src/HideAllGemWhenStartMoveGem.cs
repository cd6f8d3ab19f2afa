/// <summary>
/// When the player starts a drag every gem on the board turns invisible, hearts too unless
/// keepHearts, until the finger lifts or, with untilRoundEnd, until the round ends.
/// </summary>
public class HideAllGemWhenStartMoveGem : BossRuleEA
{
	readonly bool _untilRoundEnd;
	readonly bool _keepHearts;
	protected bool hideOnStart = true;

	public HideAllGemWhenStartMoveGem(bool untilRoundEnd, bool keepHearts)
	{
		_untilRoundEnd = untilRoundEnd;
		_keepHearts = keepHearts;
	}

	protected override void _Activate()
	{
		base._Activate();
		SkillInstance.fingerUpEvent += FingerUp;
	}

	protected override void _DeActivate()
	{
		base._DeActivate();
		SkillInstance.fingerUpEvent -= FingerUp;
		ShowGems(true);
	}

	protected void ShowGems(bool visible)
	{
		for (int i = 0; i < Puzzle.numOfPuzzleGem; i++)
		{
			PuzzleGem gem = Puzzle.protectedInstance.puzzleGems[i];
			if (visible || !_keepHearts || gem.element != Element.HEART)
				gem.myR.enabled = visible;
		}
	}

	protected override void StartMove()
	{
		base.StartMove();
		if (hideOnStart)
			ShowGems(false);
	}

	protected virtual void FingerUp()
	{
		if (!_untilRoundEnd)
			ShowGems(true);
	}

	protected override void Round()
	{
		ShowGems(true);
	}
}
