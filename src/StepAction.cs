/// <summary>
/// A step of the battle result: its action, whether it waits for a tap to start, and whether a tap
/// while it runs may speed it up (a skip action).
/// </summary>
public class StepAction
{
	public bool _isPressToStart;
	public IEnumeratorDelegate _autoPlayAction;
	public IEnumeratorDelegate _pressSkipAction;

	public StepAction(bool isPressToStart, IEnumeratorDelegate autoPlayAction, IEnumeratorDelegate pressSkipAction = null)
	{
		_isPressToStart = isPressToStart;
		_autoPlayAction = autoPlayAction;
		_pressSkipAction = pressSkipAction;
	}
}
