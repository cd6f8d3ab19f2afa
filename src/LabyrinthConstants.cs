public static class LabyrinthConstants
{
	// Gems on the 6x5 board
	public const int NUM_PUZZLE = 30;
}
