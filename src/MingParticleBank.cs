using UnityEngine;

/// <summary>
/// The particle effects loaded with each battle (GameplayResources/MingAsset).
/// </summary>
public class MingParticleBank : MonoBehaviour
{
	public static MingParticleBank instance;

	void Awake()
	{
		instance = this;
	}
}
