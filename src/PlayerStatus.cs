/// <summary>
/// A status on the player's side, kept in Labyrinth.status. Activate applies it and DeActivate
/// undoes it; turnLeft counts its rounds down.
/// </summary>
public abstract class PlayerStatus : Status
{
	/// <summary>
	/// 0 means a second status of the same grouping cannot be used while this one lasts.
	/// </summary>
	public int canCombineNum;

	/// <summary>
	/// Set when the status must end at this round's end whatever turnLeft holds.
	/// </summary>
	public bool forceEndStatus;

	public abstract void Activate();
}
