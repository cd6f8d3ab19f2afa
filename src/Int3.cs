/// <summary>
/// Three public, mutable integer fields, x, y and z, grouped in one reference type.
/// </summary>
public class Int3
{
	public int x, y, z;
}
