using UnityEngine;

/// <summary>
/// Scratch references to the object GUI3DLib created last, for the caller to place.
/// </summary>
public static class JO
{
	public static GameObject tmpGO;
	public static Transform tmpT;
}
