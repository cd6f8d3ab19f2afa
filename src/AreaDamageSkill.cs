using System.Collections.Generic;

/// <summary>
/// Hits every enemy still in the fight with the caster's attack times _damage, in the caster's
/// element unless _element names another. The other damage skills reuse its targeting and hit.
/// </summary>
public class AreaDamageSkill : ActiveSkill
{
	protected float _damage;
	protected bool _considerDefence;
	protected bool _ignoreElement;
	protected int _element = -1;
	protected int _numOfHits = 1;
	protected bool _singleTarget;

	public AreaDamageSkill(float damage, bool considerDefence)
	{
		_damage = damage;
		_considerDefence = considerDefence;
		isAttackSkill = true;
	}

	protected virtual float GetDamage(PlayerMonsterInstance caster)
	{
		return caster.mData.mAttack * _damage;
	}

	/// <summary>
	/// Every enemy still in the fight, or only the first of them for a single-target skill.
	/// </summary>
	protected List<EnemyInstance> GetTargets()
	{
		List<EnemyInstance> alive = AliveEnemies();
		if (_singleTarget && alive.Count > 1)
			alive.RemoveRange(1, alive.Count - 1);
		return alive;
	}

	public override bool CheckCanUse()
	{
		return AliveEnemies().Count > 0;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		float damage = GetDamage(playerMonster);
		int element = _element >= 0 ? _element : playerMonster.mData.mElement;
		List<EnemyInstance> targets = GetTargets();
		for (int hit = 0; hit < _numOfHits; hit++)
			for (int i = 0; i < targets.Count; i++)
				Hit(targets[i], damage, element, playerMonster, _considerDefence, _ignoreElement);
	}

	/// <summary>
	/// Enemies that can still be hit: not dead, not dying and not hidden.
	/// </summary>
	public static List<EnemyInstance> AliveEnemies()
	{
		List<EnemyInstance> alive = new List<EnemyInstance>();
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			EnemyInstance enemy = Labyrinth.BattleZoneEnemy[i];
			if (!enemy.isDead && !enemy.waitingToDie && !enemy.hided)
				alive.Add(enemy);
		}
		return alive;
	}

	/// <summary>
	/// One active-skill hit. An enemy brought to 0 HP dies once the hit effect has played.
	/// </summary>
	public static void Hit(EnemyInstance enemy, float damage, int element, PlayerMonsterInstance attacker, bool considerDefence, bool ignoreElement, int attackType = 8)
	{
		if (enemy.isDead || enemy.waitingToDie)
			return;
		enemy.Hurt(damage, element, attacker, considerDefence, null, true, ignoreElement, false, true, attackType);
		if (enemy.waitingToDie)
			CoroutineControl.instance.StartCoroutine(enemy.Die(0.5f));
	}
}
