/// <summary>
/// Per-frame handlers outside any MonoBehaviour; CoroutineControl runs them every frame.
/// </summary>
public static class UpdateControl
{
	public static VoidDelegate myEvent;

	public static void EmptyEvent()
	{
		myEvent = null;
	}
}
