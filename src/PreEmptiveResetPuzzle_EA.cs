/// <summary>
/// The enemy deals a new board once, when it appears.
/// </summary>
public class PreEmptiveResetPuzzle_EA : ResetPuzzle_EA
{
	public PreEmptiveResetPuzzle_EA() : base(0)
	{
	}
}
