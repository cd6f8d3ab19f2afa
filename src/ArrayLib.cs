using System;
using System.Linq;

/// <summary>
/// Array helpers; each returns a new array and leaves the one given untouched, except Remove.
/// The generic ones also serve as extension methods on arrays.
/// </summary>
public static class ArrayLib
{
	public static int[] Add(int[] array, int value)
	{
		int[] result = new int[array.Length + 1];
		array.CopyTo(result, 0);
		result[array.Length] = value;
		return result;
	}

	public static int[] RemoveAll(int[] array, int value)
	{
		return Array.FindAll(array, v => v != value);
	}

	public static T[] RemoveNull<T>(T[] array) where T : class
	{
		return array.Where(v => v != null).ToArray();
	}

	/// <summary>
	/// Removes the first occurrence of item among the first count entries, shifting the rest down.
	/// </summary>
	public static void Remove<T>(T[] array, T item, ref int count) where T : class
	{
		int index = Array.IndexOf(array, item, 0, count);
		if (index < 0)
			return;
		Array.Copy(array, index + 1, array, index, count - index - 1);
		array[--count] = null;
	}

	public static T[] Extract<T>(this T[] array, int start, int length)
	{
		T[] result = new T[length];
		Array.Copy(array, start, result, 0, length);
		return result;
	}

	public static T[] RemoveAt<T>(this T[] array, int index)
	{
		return RemoveRange(array, index, 1);
	}

	/// <summary>
	/// A negative or missing count removes everything from start on.
	/// </summary>
	public static T[] RemoveRange<T>(this T[] array, int start, int count = -1)
	{
		if (count < 0)
			count = array.Length - start;
		T[] result = new T[array.Length - count];
		Array.Copy(array, result, start);
		Array.Copy(array, start + count, result, start, array.Length - start - count);
		return result;
	}
}
