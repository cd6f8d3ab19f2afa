using System.Linq;

public static class ArraySetLib
{
	/// <summary>
	/// The distinct values found in both arrays, in the order of the first.
	/// </summary>
	public static int[] Intersection(int[] a, int[] b)
	{
		return a.Intersect(b).ToArray();
	}
}
