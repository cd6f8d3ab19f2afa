/// <summary>
/// What an Ani does to its object when it ends.
/// </summary>
public enum AniEndAction
{
	destroyGO,
	destroyScript,
	disableGO,
	disableR,
	disableScript,
	doNothing,
}
