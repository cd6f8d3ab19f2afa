/// <summary>
/// Four floats, used as a texture rectangle: x, y, width, height.
/// </summary>
public class Float4
{
	public float x, y, z, w;

	public Float4(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}
}
