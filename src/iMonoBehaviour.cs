using UnityEngine;

/// <summary>Base of the game's UI behaviours: shortcuts for showing and placing the object.</summary>
public class iMonoBehaviour : MonoBehaviour
{
	public void SetActive(bool active) { gameObject.SetActive(active); }

	/// <summary>This object's position in the local space of another transform.</summary>
	public Vector3 GetLocalPositionOf(Transform space)
	{
		return space != null ? space.InverseTransformPoint(transform.position) : transform.position;
	}
}
