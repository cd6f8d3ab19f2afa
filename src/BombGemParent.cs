/*
 * Holds the enemy, the outcome to fire and the effect prefab for bomb-gem skills.
 */
using UnityEngine;

public abstract class BombGemParent : EnemyAttribute
{
	protected EnemyInstance _enemyInstance;
	public SkillOutcome _skillOutcomeWhenBombTouched;
	
	protected GameObject bombEffect;
}
