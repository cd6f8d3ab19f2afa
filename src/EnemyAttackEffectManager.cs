using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each monster's attack effect, made once per monster id; none where the monster has no effect prefab.
/// </summary>
public class EnemyAttackEffectManager
{
	static EnemyAttackEffectManager instance;
	readonly Dictionary<int, EnemyAttackEffect> effects = new Dictionary<int, EnemyAttackEffect>();

	public static EnemyAttackEffectManager GetInstance()
	{
		if (instance == null)
			instance = new EnemyAttackEffectManager();
		return instance;
	}

	public EnemyAttackEffect GetEnemyAttackEffect(int monsterId)
	{
		EnemyAttackEffect effect;
		if (!effects.TryGetValue(monsterId, out effect))
			effects[monsterId] = effect = Resources.Load("EnemyAttackEffect/" + monsterId) == null ? null : new EnemyAttackEffect { path = "EnemyAttackEffect/" + monsterId };
		return effect;
	}
}
