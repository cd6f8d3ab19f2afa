/// <summary>
/// A bool array kept as 1 and 0 in a protectedIntArray, with the same checks.
/// </summary>
public class protectedBoolArray
{
	readonly protectedIntArray values;

	public protectedBoolArray(int length)
	{
		values = new protectedIntArray(length);
	}

	public bool this[int index] {
		get { return values[index] == 1; }
		set { values[index] = value ? 1 : 0; }
	}

	public void StartCheck(ref int errorCode)
	{
		values.StartCheck(ref errorCode);
	}

	public void EndCheck(ref int errorCode, ref bool error)
	{
		values.EndCheck(ref errorCode, ref error);
	}
}
