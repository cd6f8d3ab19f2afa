using System.Text;

/// <summary>
/// Save strings: ints each followed by '_', e.g. "1_1234_7_".
/// </summary>
public static class Lib
{
	/// <summary>
	/// Writes the first count values and then their checksum, which is also handed back in hash.
	/// RestoreGameplay.RestoreGame checks the last entry against the same formula.
	/// </summary>
	public static string ToString(int[] array, int count, ref int hash)
	{
		StringBuilder sb = new StringBuilder();
		int sum = 0;
		for (int i = 0; i < count; i++) {
			sum += array[i];
			sb.Append(array[i]).Append('_');
		}
		hash = ((sum - 13) * 2 + 591) / 3 + 711 + sum % 397;
		return sb.Append(hash).Append('_').ToString();
	}

	/// <summary>
	/// Reads at most maxNum values into a new array of that size; counter ends at the number read.
	/// </summary>
	public static int[] ToIntArray(string str, int maxNum, ref int counter)
	{
		int[] array = new int[maxNum];
		foreach (string item in (str ?? string.Empty).Split('_')) {
			if (item.Length == 0 || counter >= maxNum)
				continue;
			array[counter++] = int.Parse(item);
		}
		return array;
	}
}
