/// <summary>
/// Every numRound rounds the enemy deals a new board.
/// </summary>
public class ResetPuzzle_EA : BossRuleEA
{
	public ResetPuzzle_EA(int numRound)
	{
		every = numRound;
	}

	protected override void Act()
	{
		Puzzle.ResetPuzzleImmediate();
	}
}
