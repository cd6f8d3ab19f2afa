using UnityEngine;

/// <summary>
/// The battle's sound clips, set on the GamePlay scene's Sound object.
/// </summary>
public class Sound1 : MonoBehaviour
{
	public static Sound1 instance;

	public AudioClip gameStart, monsterDie, dropMoney, skill_multiplyDamage, skill_changeElement, useBasicActiveSkill, mitigateDefenceEachRound;
	// One hit sound per element, 0 to 5.
	public AudioClip[] middleAttackEffect;

	void Awake()
	{
		instance = this;
	}
}
