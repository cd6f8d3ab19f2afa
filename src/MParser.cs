public class MParser
{
	/// <summary>
	/// Text that is not a whole number reads as fallback. The text is trimmed in place.
	/// </summary>
	public static int ParseToInt(ref string text, int fallback = 0)
	{
		text = text == null ? null : text.Trim();
		int value;
		return int.TryParse(text, out value) ? value : fallback;
	}
}
