using UnityEngine;

/// <summary>
/// The hooks the boss rules share on top of NewEnemyAttribute: the hits this enemy takes, the
/// damage it deals, its attacks, the combos erased since the drag began, the whole-round tick and
/// its death. counter is the rule's one saved value. A blocked enemyAttributeType keeps Take,
/// AttackFactor, Attack, Act and Died from acting.
/// </summary>
public abstract class BossRuleEA : NewEnemyAttribute
{
	protected int counter;
	/// <summary>
	/// Rounds between two Act calls: 0 acts once when a new enemy appears, -1 never.
	/// </summary>
	protected int every = -1;
	protected int combo;
	protected int[] eatenGems = new int[Element.NUM_ELEMENT];
	protected int[] eatenLv2 = new int[Element.NUM_ELEMENT];
	int oriTotalReadyRound = -1;

	protected bool Blocked
	{
		get { return enemyAttributeType != EnemyAttributeType.none && HaveBlockedThisType(enemyAttributeType); }
	}

	protected override void _Activate()
	{
		SkillInstance.alterToEnemyDamageAfterDefenceEvent += TakeFunc;
		SkillInstance.alterToPlayerDamageEvent += DealFunc;
		SkillInstance.separateEnemyAttackEvent += AttackFunc;
		SkillInstance.eatComboEvent += EatFunc;
		SkillInstance.startMoveGemEvent += StartMove;
		SkillInstance.endWholeRoundEvent += Round;
		_enemyInstance.dieEvent += DieFunc;
		if (every == 0 && RestoreGameplay.useNewEnemy && !Blocked)
			Act();
	}

	protected override void _DeActivate()
	{
		SkillInstance.alterToEnemyDamageAfterDefenceEvent -= TakeFunc;
		SkillInstance.alterToPlayerDamageEvent -= DealFunc;
		SkillInstance.separateEnemyAttackEvent -= AttackFunc;
		SkillInstance.eatComboEvent -= EatFunc;
		SkillInstance.startMoveGemEvent -= StartMove;
		SkillInstance.endWholeRoundEvent -= Round;
		_enemyInstance.dieEvent -= DieFunc;
		if (oriTotalReadyRound >= 0)
			_enemyInstance.mData.mTotalReadyRound = oriTotalReadyRound;
	}

	/// <summary>
	/// Sets the enemy's countdown; a new enemy starts on it. DeActivate gives the old one back.
	/// </summary>
	protected void SetAttackRound(int attackRound)
	{
		oriTotalReadyRound = _enemyInstance.mData.mTotalReadyRound;
		_enemyInstance.mData.mTotalReadyRound = attackRound;
		if (RestoreGameplay.useNewEnemy)
		{
			_enemyInstance.mData.mReadyRound = attackRound;
			_enemyInstance.UpdateRoundDisplay();
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 1;
		saveArray[saveArrayCounter++] = counter;
	}

	public override void Load(int[] saveArray)
	{
		if (saveArray != null)
			counter = saveArray[0];
	}

	/// <summary>
	/// A hit that may not damage is cut to at most 1, as SO_BossShield does.
	/// </summary>
	protected virtual float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		return CanDamage(attacker, element, attackType) ? damage : Mathf.Min(damage, 1f);
	}

	protected virtual bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return true;
	}

	protected virtual float AttackFactor()
	{
		return 1f;
	}

	protected virtual void Attack(ref bool enemyStillPerformAttack, ref float overrideDamage, ref float additionalSeparateTime)
	{
	}

	protected virtual void Eat(int numEaten, int element, PuzzleGem[] eatenGem)
	{
	}

	protected virtual void Act()
	{
	}

	/// <summary>
	/// Runs when the enemy dies for good (not when it evolves), after the rule has switched off.
	/// </summary>
	protected virtual void Died()
	{
	}

	protected virtual void StartMove()
	{
		combo = 0;
		System.Array.Clear(eatenGems, 0, eatenGems.Length);
		System.Array.Clear(eatenLv2, 0, eatenLv2.Length);
	}

	protected virtual void Round()
	{
		if (every > 0 && ++counter >= every)
		{
			counter = 0;
			if (!Blocked)
				Act();
		}
	}

	protected static bool IsNormalAttack(int attackType)
	{
		return AttackType.IsAttackType(4, attackType);
	}

	protected static bool Alive(EnemyInstance enemyInstance)
	{
		return !enemyInstance.isDead && !enemyInstance.hided && enemyInstance.mData.mCurrentHP > 0;
	}

	protected bool OtherEnemyAlive()
	{
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			if (Labyrinth.BattleZoneEnemy[i] != _enemyInstance && Alive(Labyrinth.BattleZoneEnemy[i]))
				return true;
		return false;
	}

	/// <summary>
	/// Damage taken by the player goes through the player-damage stages unless raw, and is
	/// negative there, as in AlterToPlayerDamageEvent.
	/// </summary>
	protected void HurtPlayer(float damage, bool raw)
	{
		float value = -damage;
		if (!raw)
			SkillInstance.AlterToPlayerDamageEvent(ref value, _enemyInstance, _enemyInstance.mData.mElement, false);
		Labyrinth.instance.ApplyEffectToPlayer(value);
	}

	protected void HurtSelf(float damage)
	{
		_enemyInstance.Hurt2(damage, damage, _enemyInstance.mData.mElement, null, false);
		if (_enemyInstance.waitingToDie)
			CoroutineControl.instance.StartCoroutine(_enemyInstance.Die(0.5f));
	}

	void TakeFunc(PlayerMonsterInstance attacker, ref float damage, ref float oDamage, int element, EnemyInstance enemyInstance, bool isTesting, int attackType)
	{
		if (enemyInstance == _enemyInstance && !Blocked)
			damage = Take(attacker, damage, element, attackType, isTesting);
	}

	void DealFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
	{
		if (enemyInstance == _enemyInstance && !ignoreIncreaseDamage && !Blocked)
			damage *= AttackFactor();
	}

	void AttackFunc(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTime, ref float overrideDamage, ref float additionalSeparateTimeBeforeAttack)
	{
		if (enemyInstance == _enemyInstance && !Blocked)
			Attack(ref enemyStillPerformAttack, ref overrideDamage, ref additionalSeparateTime);
	}

	void DieFunc(EnemyInstance enemyInstance)
	{
		if (!enemyInstance.mData.haveEvolution && !Blocked)
			Died();
	}

	void EatFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		combo++;
		eatenGems[element] += numEaten;
		eatenLv2[element] += numEatenLv2;
		Eat(numEaten, element, eatenGem);
	}
}
