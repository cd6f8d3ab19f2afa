using UnityEngine;

/// <summary>
/// The skill effects of the GamePlay scene; they are loaded for a battle and let go after it.
/// </summary>
public class SkillEffect : MonoBehaviour
{
	public static SkillEffect instance;

	void Awake()
	{
		instance = this;
	}

	public void UnLoad()
	{
		Resources.UnloadUnusedAssets();
	}
}
