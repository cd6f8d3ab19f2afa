using UnityEngine;

public static class ModifyMesh
{
	/// <summary>
	/// Moves every vertex by offset, which puts the object's origin (its pivot) at -offset of the
	/// old mesh; callers move the object back by -offset to keep it in place.
	/// </summary>
	public static void ChangePivotPoint(Mesh mesh, Vector3 offset)
	{
		Vector3[] vertices = mesh.vertices;
		for (int i = 0; i < vertices.Length; i++)
			vertices[i] += offset;
		mesh.vertices = vertices;
		mesh.RecalculateBounds();
	}

	/// <summary>
	/// Puts the pivot on the given point of the mesh's x-y bounds.
	/// </summary>
	public static void ChangePivotPoint(Mesh mesh, TextAnchor anchor)
	{
		if (mesh.vertexCount == 0)
			return;
		Vector3 min = mesh.vertices[0], max = min;
		foreach (Vector3 v in mesh.vertices)
		{
			min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), 0);
			max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), 0);
		}
		int a = (int)anchor;
		ChangePivotPoint(mesh, -new Vector3(Mathf.Lerp(min.x, max.x, a % 3 / 2f), Mathf.Lerp(max.y, min.y, a / 3 / 2f), 0));
	}

	/// <summary>
	/// The same triangles wound the other way, so they face the other side.
	/// </summary>
	public static int[] ReverseTriangleFace(int[] triangles)
	{
		int[] result = (int[])triangles.Clone();
		for (int i = 0; i + 2 < result.Length; i += 3)
		{
			result[i + 1] = triangles[i + 2];
			result[i + 2] = triangles[i + 1];
		}
		return result;
	}
}
