using UnityEngine;

/// <summary>Templates shared by the game's screens (the part common to its editions).</summary>
public class GlobalPrefabTOS : MonoBehaviour
{
	public GameObject ScrollMenuOptionBasic;
}
