/// <summary>
/// An ordered pair; Pairs.Contains matches first with first and second with second.
/// </summary>
public class Pair<T>
{
	public readonly T first;
	public readonly T second;

	public Pair(T first, T second)
	{
		this.first = first;
		this.second = second;
	}
}
