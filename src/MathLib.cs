using UnityEngine;

public static class MathLib
{
	public static int GCD(int a, int b)
	{
		while (b != 0) {
			int r = a % b;
			a = b;
			b = r;
		}
		return a;
	}

	/// <summary>
	/// The straight line through (x0, y0) and (x1, y1), read at x.
	/// </summary>
	public static float GetValue(float x0, float x1, float y0, float y1, float x)
	{
		return y0 + (x - x0) / (x1 - x0) * (y1 - y0);
	}

	/// <summary>
	/// Scales by scale, then moves by translate.
	/// </summary>
	public static Matrix4x4 GetSTMatrix(Vector3 scale, Vector3 translate)
	{
		Matrix4x4 m = Matrix4x4.identity;
		m.m00 = scale.x;
		m.m11 = scale.y;
		m.m22 = scale.z;
		m.m03 = translate.x;
		m.m13 = translate.y;
		m.m23 = translate.z;
		return m;
	}

	/// <summary>
	/// Turns texture coordinates by degrees (anticlockwise) about the middle of the texture.
	/// </summary>
	public static Vector2[] RotateUV(Vector2[] uv, float degrees)
	{
		double rad = degrees * System.Math.PI / 180;
		float cos = (float)System.Math.Cos(rad), sin = (float)System.Math.Sin(rad);
		Vector2[] result = new Vector2[uv.Length];
		for (int i = 0; i < uv.Length; i++) {
			float x = uv[i].x - 0.5f, y = uv[i].y - 0.5f;
			result[i] = new Vector2(0.5f + x * cos - y * sin, 0.5f + x * sin + y * cos);
		}
		return result;
	}
}
