/// <summary>
/// A rule that holds for a whole floor. FloorAttributeController builds it from initFloorAttribute
/// and keeps it in currentFloorAttribute for the battle.
/// </summary>
public abstract class FloorAttribute
{
	/// <summary>
	/// Positions are the numbers written into saves, so entries are only ever appended. The
	/// argument is the floor's id.
	/// </summary>
	public static FloorAttributeDelegate[] initFloorAttribute = new FloorAttributeDelegate[]
	{
		arg => new GameplayMultiPlayController(),
	};

	public static FloorAttribute currentFloorAttribute;

	/// <summary>
	/// Set by an attribute that keeps the battle going when the player would be forced out.
	/// </summary>
	public static bool blockForceGameOver;

	/// <summary>
	/// Set by an attribute whose floor offers no retry after a defeat.
	/// </summary>
	public static bool cannotRetry;

	/// <summary>
	/// Starts the attribute on a fresh floor.
	/// </summary>
	public abstract void Activate();

	/// <summary>
	/// Starts the attribute from what Save wrote, reading exactly that much.
	/// </summary>
	public abstract void ActivateFromRestore(int[] saveArray, ref int saveArrayCounter);

	public abstract void Save(int[] saveArray, ref int saveArrayCounter);
}
