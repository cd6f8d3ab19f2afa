/// <summary>
/// An internal class with no members beyond an empty public constructor.
/// </summary>
internal class PlaceholderClass
{
	public PlaceholderClass()
	{
	}
}
