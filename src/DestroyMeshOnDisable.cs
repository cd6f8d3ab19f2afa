using UnityEngine;

/// <summary>
/// Frees the object's own mesh when it is switched off.
/// </summary>
public class DestroyMeshOnDisable : MonoBehaviour
{
	void OnDisable()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter != null)
			Destroy(filter.sharedMesh);
	}
}
