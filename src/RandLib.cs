using System.Collections.Generic;

/// <summary>
/// Numbered random sequences, all derived from one seed. SetSeedForAll restarts every sequence,
/// so a restored battle draws the same numbers as the one that was saved.
/// </summary>
public static class RandLib
{
	static int seed;
	static readonly Dictionary<int, System.Random> sequences = new Dictionary<int, System.Random>();

	public static void SetSeedForAll(int newSeed)
	{
		seed = newSeed;
		sequences.Clear();
	}

	static System.Random Sequence(int index)
	{
		System.Random random;
		if (!sequences.TryGetValue(index, out random))
			sequences[index] = random = new System.Random(seed * 31 + index);
		return random;
	}

	/// <summary>
	/// An int from min up to max - 1.
	/// </summary>
	public static int Range(int min, int max, int sequence = 0)
	{
		return Sequence(sequence).Next(min, max);
	}

	public static float Range(float min, float max, int sequence)
	{
		return min + (float)Sequence(sequence).NextDouble() * (max - min);
	}

	/// <summary>
	/// A draw from a fresh generator with the given seed, outside the sequences.
	/// </summary>
	public static int RangeWithOverrideSeed(int min, int max, int overrideSeed)
	{
		return new System.Random(overrideSeed).Next(min, max);
	}

	public static int Rand(int[] array)
	{
		return array[Range(0, array.Length)];
	}

	/// <summary>
	/// count entries picked at random, in random order, from the first length entries of array.
	/// </summary>
	public static int[] Shuffle(int[] array, int length, int count, int sequence)
	{
		int[] pool = new int[length];
		System.Array.Copy(array, pool, length);
		for (int i = 0; i < count; i++) {
			int j = Range(i, length, sequence);
			int tmp = pool[i];
			pool[i] = pool[j];
			pool[j] = tmp;
		}
		return ArrayLib.Extract(pool, 0, count);
	}
}
