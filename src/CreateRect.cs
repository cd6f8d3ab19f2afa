using UnityEngine;

/// <summary>
/// Builds flat quads facing -z. Sizes are half extents about the object's origin; vertices run
/// bottom-left, top-left, top-right, bottom-right. tmpMesh and tmpR keep the last quad's mesh and
/// renderer.
/// </summary>
public static class CreateRect
{
	public static Mesh tmpMesh;
	public static Renderer tmpR;

	/// <summary>
	/// uv is the texture rectangle (x, y, width, height). material is a Material, or a Texture to
	/// draw with the normal shader.
	/// </summary>
	public static GameObject Create(float halfWidth, float halfHeight, object material, Float4 uv, int layer)
	{
		Material mat = material as Material;
		if (mat == null)
			mat = new Material(ShaderLib.normalShader) { mainTexture = (Texture)material };
		GameObject go = Create(halfWidth, halfHeight, mat, new Vector2[]
		{
			new Vector2(uv.x, uv.y), new Vector2(uv.x, uv.y + uv.w), new Vector2(uv.x + uv.z, uv.y + uv.w), new Vector2(uv.x + uv.z, uv.y)
		});
		go.layer = layer;
		return go;
	}

	public static GameObject Create(float halfSize, Material material, Vector2[] uv)
	{
		return Create(halfSize, halfSize, material, uv);
	}

	/// <summary>
	/// Without uv the whole texture is drawn.
	/// </summary>
	public static GameObject Create(float halfWidth, float halfHeight, Material material, Vector2[] uv = null)
	{
		return Create(new Vector3[]
		{
			new Vector3(-halfWidth, -halfHeight, 0), new Vector3(-halfWidth, halfHeight, 0), new Vector3(halfWidth, halfHeight, 0), new Vector3(halfWidth, -halfHeight, 0)
		}, material, uv ?? new Vector2[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) }, 0);
	}

	public static GameObject Create(Vector3[] vertices, Material material, Vector2[] uv, int layer)
	{
		GameObject go = new GameObject("Rect");
		go.layer = layer;
		tmpMesh = new Mesh { vertices = vertices, uv = uv, triangles = new int[] { 0, 1, 2, 0, 2, 3 } };
		tmpMesh.RecalculateNormals();
		go.AddComponent<MeshFilter>().mesh = tmpMesh;
		tmpR = go.AddComponent<MeshRenderer>();
		tmpR.sharedMaterial = material;
		return go;
	}
}
