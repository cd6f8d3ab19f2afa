/// <summary>
/// Runs the IManager services; each manager names itself by the flag it answers with GetFlag.
/// </summary>
public class MainController
{
	[System.Flags]
	public enum Flag
	{
		NONE = 0
	}
}
