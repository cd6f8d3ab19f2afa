/*
 * Each property calls Resources.Load on every read, so nothing is cached here; the two skill-info
 * boxes load as their Transform component.
 */
using UnityEngine;

/// <summary>
/// Prefabs the battle instantiates often.
/// </summary>
public static class AssetBank
{
	public static Object changeElementParticleGO { get { return Resources.Load("GameplayResources/ChangeElementParticle"); } }
	public static Object enemyHPBarGO { get { return Resources.Load("GameplayResources/EnemyHPBar"); } }
	public static Object skillInfoBoxT { get { return Resources.Load("GameplayResources/SkillInfoBox", typeof(Transform)); } }
	public static Object skillInfoBoxT2 { get { return Resources.Load("GameplayResources/SkillInfoBox2", typeof(Transform)); } }
}
