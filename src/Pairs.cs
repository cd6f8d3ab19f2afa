using System.Collections.Generic;

public class Pairs<T>
{
	readonly Pair<T>[] _pairs;

	public Pairs(params Pair<T>[] pairs)
	{
		_pairs = pairs;
	}

	/// <summary>
	/// Order matters: (a, b) matches a stored (a, b) only, not (b, a).
	/// </summary>
	public bool Contains(T first, T second)
	{
		for (int i = 0; i < _pairs.Length; i++)
		{
			if (EqualityComparer<T>.Default.Equals(_pairs[i].first, first) && EqualityComparer<T>.Default.Equals(_pairs[i].second, second))
				return true;
		}
		return false;
	}
}
