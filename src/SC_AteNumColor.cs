/// <summary>
/// Holds once gems of at least numColor different elements have been eaten this round; hearts
/// count only with includeHeart, and with onlyCountFirstDetect cascades are left out.
/// </summary>
public class SC_AteNumColor : SC_NumComboAte
{
	readonly bool _includeHeart;
	int ateElements;

	public SC_AteNumColor(int numColor, bool includeHeart, bool onlyCountFirstDetect) : base(numColor, onlyCountFirstDetect, false, false)
	{
		_includeHeart = includeHeart;
	}

	/// <summary>
	/// Counts each element once; the count is back at 0 when a new round starts.
	/// </summary>
	protected override void Count(int numEaten, int element)
	{
		if (_achievedNum == 0)
			ateElements = 0;
		if ((element == Element.HEART && !_includeHeart) || (ateElements & (1 << element)) != 0)
			return;
		ateElements |= 1 << element;
		_achievedNum++;
	}
}
