/// <summary>
/// When the player lifts the finger every gem on the board turns invisible until the round ends,
/// so the combos cannot be watched.
/// </summary>
public class HideAllGemWhenEndMoveGem : HideAllGemWhenStartMoveGem
{
	public HideAllGemWhenEndMoveGem() : base(true, false)
	{
		hideOnStart = false;
	}

	protected override void FingerUp()
	{
		ShowGems(false);
	}
}
