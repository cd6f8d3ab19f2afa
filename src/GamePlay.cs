using UnityEngine;

/// <summary>
/// The root of the GamePlay scene. Once every part of the scene has woken, the battle is ready
/// for Core to start.
/// </summary>
public class GamePlay : MonoBehaviour
{
	static GamePlay instance;
	public SkillEffect skillEffect;
	public MitarixAsset mitarixAsset;
	public Camera guiCamera;
	/// <summary>
	/// Covers the screen while a scripted part (the tutorial) takes the taps.
	/// </summary>
	public Collider blockControlMask;

	public static GamePlay getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		GUILibObject.guiCamera = guiCamera;
		GUILibObject.blockControlMaskC = blockControlMask;
	}

	void Start()
	{
		Status.Init();
		ActiveSkill.InitActiveSkill();
		RestoreGameplay.isReady = true;
	}

	void OnDestroy()
	{
		RestoreGameplay.isReady = false;
	}
}
