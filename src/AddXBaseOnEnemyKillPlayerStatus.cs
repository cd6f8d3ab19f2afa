/*
 * Grants a timed buff whose length grows with the enemies killed during a puzzle round. Activate
 * applies the stat outcomes at once. If the status is not yet marked activated, it also hooks the
 * die event of every battle-zone enemy and two SkillInstance events. Each counted kill raises
 * numEnemyDied. At the end of the first whole round in which the player moved, that count is added
 * to turnLeft and every hook is removed. The activated flag is saved, so a reloaded status
 * reapplies its outcomes without counting kills again.
 */
using System;
using UnityEngine;

public class AddXBaseOnEnemyKillPlayerStatus : PlayerStatus
{
	private readonly float _attackRate;
	private readonly float _recoverRate;
	private readonly float _damageTakenRate;
	private readonly SkillOutcome _extraSkillOutcome;
	private SkillOutcome so_addAttack;
	private SkillOutcome so_reduceDamage;
	/// <summary>
	/// Kills counted so far; added to turnLeft once, at the end of the round.
	/// </summary>
	private int numEnemyDied;
	/// <summary>
	/// 0 while kills are still being counted and 1 after the turn bonus has been applied; Save
	/// writes it.
	/// </summary>
	private int activated;

	public AddXBaseOnEnemyKillPlayerStatus(PlayerMonsterInstance playerMonsterInstance, float attackRate, float recoverRate, float damageTakenRate, SkillOutcome extraSkillOutcome, int grouping_in, int numOfTurn, int id, IconIndex iconIndex)
	{
		_attackRate = attackRate;
		_recoverRate = recoverRate;
		_damageTakenRate = damageTakenRate;
		_playerMonsterInstance = playerMonsterInstance;
		turnLeft = numOfTurn;
		this.id = id;
		_extraSkillOutcome = extraSkillOutcome;
		grouping = grouping_in;
		this.iconIndex = iconIndex;
	}

	/// <summary>
	/// Reads fields in the order Save writes them after its 47 tag. Rates, extra outcome, grouping
	/// and icon come from the skill definition built by ActiveSkill.initActiveSkill[id].
	/// </summary>
	public AddXBaseOnEnemyKillPlayerStatus(int[] saveArray, ref int saveArrayCounter)
	{
		turnLeft = saveArray[saveArrayCounter++];
		id = saveArray[saveArrayCounter++];
		_playerMonsterInstance = Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter++]];
		activated = saveArray[saveArrayCounter++];
		var asu = (AddXBaseOnEnemyKillPlayerStatusAS)ActiveSkill.initActiveSkill[id]();
		_attackRate = asu._attackRate;
		_recoverRate = asu._recoverRate;
		_damageTakenRate = asu._damageTakenRate;
		_extraSkillOutcome = asu._extraSkillOutcome;
		grouping = asu._grouping;
		iconIndex = asu._iconIndex;
	}

	public override void Activate()
	{
		// Runs on every activation, including one restored from a save, so the buffs hold for the
		// whole life of the status.
		ActualOutcome();
		if (activated != 0)
		{
			return;
		}
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].dieEvent += DieFunc_CountDie;
		}
		SkillInstance.activateSkillAfterEnemyAppearEvent += ActivateSkillAfterEnemyAppearFunc;
		SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
	}

	private void ActivateSkillAfterEnemyAppearFunc()
	{
		// Enemies that appear later have no handler yet. Removing the handler first keeps an enemy
		// that already had one from counting its death twice.
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc_CountDie;
			Labyrinth.BattleZoneEnemy[i].dieEvent += DieFunc_CountDie;
		}
	}

	public override void DeActivate()
	{
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
		SkillInstance.activateSkillAfterEnemyAppearEvent -= ActivateSkillAfterEnemyAppearFunc;
		for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc_CountDie;
		}
		if (so_addAttack != null)
		{
			so_addAttack.DeActivate();
		}
		if (so_reduceDamage != null)
		{
			so_reduceDamage.DeActivate();
		}
		if (_extraSkillOutcome != null)
		{
			_extraSkillOutcome.DeActivate();
		}
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 47;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = id;
		saveArray[saveArrayCounter++] = _playerMonsterInstance.arrayIndex;
		saveArray[saveArrayCounter++] = activated;
	}

	public void BeforeEndWholeRoundFunc()
	{
		// Rounds in which the player did not move keep counting. Example: turnLeft 3 and two kills
		// during the round give turnLeft 5.
		if (Puzzle.protectedData.haveMoved)
		{
			turnLeft += numEnemyDied;
			SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
			SkillInstance.activateSkillAfterEnemyAppearEvent -= ActivateSkillAfterEnemyAppearFunc;
			for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
			{
				Labyrinth.BattleZoneEnemy[i].dieEvent -= DieFunc_CountDie;
			}
			activated = 1;
		}
	}

	public void DieFunc_CountDie(EnemyInstance enemyInstance)
	{
		// Deaths outside a puzzle round do not extend the status.
		if (!Puzzle.duringPuzzleRound)
		{
			return;
		}
		numEnemyDied++;
		Transform statusIconT = Labyrinth.GetStatusIconT(this);
		// Without a visible icon the kill still counts; only the effect is skipped.
		if (statusIconT == null)
		{
			return;
		}
		MagicBall magicBall = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("BossResources/RemoveAllPlayerSkillEABossEffect"))).AddComponent<MagicBall>();
		magicBall.FromEnemyToPlayerStatus(statusIconT.position, enemyInstance, 0.5f);
	}

	public void ActualOutcome()
	{
		// A rate of exactly 1 leaves attack and recovery unchanged, so this outcome is built only
		// when one of the two rates differs from 1.
		if ((_attackRate != 1f) || (_recoverRate != 1f))
		{
			so_addAttack = new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, _attackRate, _recoverRate, 1f);
			so_addAttack.Activate(null, _playerMonsterInstance);
		}
		// A damage-taken rate near 0 is treated as no effect, and no outcome is built.
		if (!Mathf.Approximately(_damageTakenRate, 0f))
		{
			so_reduceDamage = new SO_PlayerDamageTakenRate(_damageTakenRate);
			so_reduceDamage.Activate(null, _playerMonsterInstance);
		}
		if (_extraSkillOutcome != null)
		{
			_extraSkillOutcome.Activate(null, _playerMonsterInstance);
		}
	}
}
