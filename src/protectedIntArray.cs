/// <summary>
/// An int array with a shadow copy holding each value's negation. A value changed behind the
/// indexer or Set no longer cancels its shadow, which the checks report.
/// </summary>
public class protectedIntArray
{
	int[] values;
	int[] shadows;
	int startSum;

	public protectedIntArray(int length)
	{
		values = new int[length];
		shadows = new int[length];
	}

	public int Length {
		get { return values.Length; }
	}

	public int this[int index] {
		get { return values[index]; }
		set {
			values[index] = value;
			shadows[index] = -value;
		}
	}

	/// <summary>
	/// Takes a copy of the array, whose length becomes this array's length.
	/// </summary>
	public void Set(int[] array)
	{
		values = new int[array.Length];
		shadows = new int[array.Length];
		for (int i = 0; i < array.Length; i++)
			this[i] = array[i];
	}

	public int[] GetArray()
	{
		return (int[])values.Clone();
	}

	bool Intact(out int sum)
	{
		sum = 0;
		bool intact = true;
		for (int i = 0; i < values.Length; i++) {
			intact &= values[i] + shadows[i] == 0;
			sum += values[i];
		}
		return intact;
	}

	/// <summary>
	/// Adds SHADOW_OUTOFRANGEERROR to errorCode on a broken shadow and remembers the current sum.
	/// </summary>
	public void StartCheck(ref int errorCode)
	{
		if (!Intact(out startSum))
			errorCode |= RestoreGameplay.SHADOW_OUTOFRANGEERROR;
	}

	/// <summary>
	/// Sets error when a shadow is broken or the values changed since StartCheck.
	/// </summary>
	public void EndCheck(ref int errorCode, ref bool error)
	{
		int sum;
		if (!Intact(out sum) || sum != startSum) {
			errorCode |= RestoreGameplay.SHADOW_OUTOFRANGEERROR;
			error = true;
		}
	}
}
