/// <summary>
/// Gem element ids, the same numbers as Element.
/// </summary>
public enum GemColor
{
	Blue = 1,
	Fire = 2,
	Wood = 3,
	Light = 4,
	Dark = 5,
	Heart = 6
}
