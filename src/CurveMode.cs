/// <summary>
/// How a cycling Ani runs through its keys: linear goes from the last key back to the first;
/// pulse jumps back to the first key and runs forward again.
/// </summary>
public enum CurveMode
{
	linear,
	pulse,
}
