/// <summary>
/// Appends a record to the battle save at saveCounter and moves the counter past it.
/// </summary>
public delegate void SaveDelegate(int[] saveArray, ref int saveCounter);
