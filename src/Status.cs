/*
 * Base class for timed effects held by the player side (Labyrinth.status) or by enemies, plus
 * shared rules for deciding whether a new effect may be applied. Each status carries a turn
 * counter, an icon, an id and a grouping, and two statuses with the same grouping are treated as
 * unable to coexist. The static restoreStatus table rebuilds concrete statuses from a flat int
 * array through a shared ref counter, the same shape the virtual Save uses for writing. Init must
 * run before any code reads the static skillEffect. The CanUse checks scan live battle-zone
 * enemies or the player status list for a conflicting grouping.
 */
using UnityEngine;

public abstract class Status
{
	/// <summary>
	/// Each delegate builds one concrete status from saveArray, with the counter passed by ref so
	/// the constructor can advance it past what it reads. Entries are told apart only by position,
	/// so reordering or inserting shifts which constructor an index reaches. Two positions return
	/// null instead of a status, and several types appear at more than one position.
	/// </summary>
	public static StatusDelegate[] restoreStatus = new StatusDelegate[]{   
		(int[] saveArray, ref int saveArrayCounter) => new ReducePlayerDamageTakenStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ReduceEnemyDefenceStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new FreezeEnemyAndChangeElementStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new PoisonStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new SuckBloodEachTurnEnemyStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new HealEachTurnStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new IncreaseAttackIfContinueDamageWithSameElementStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new BurningStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new TurnEnemyStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new RippleStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new BubbleBurstStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => null,
		(int[] saveArray, ref int saveArrayCounter) => new PoisonEAStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new RecoverWhenAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new RemoveAllCDAndDamageStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new IncreaseAttackIfContinueComboStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ChangeEnemyElementStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AllElementAlsoActAsMonsterElementStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new HypnosisStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ChangeEnemyElementAndIncreaseOppositeDamageStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new LessBloodMoreAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AttackAllPlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AddEnemyCDStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AddEatGemAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new DropHeartToDropOtherASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new NotDropElementASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new GoodLuckDropASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new DragonAttackUpAndReduceDamageStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new SaverPowerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ReturnAttackAndHpOverPercentNoDieState(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => null,
		(int[] saveArray, ref int saveArrayCounter) => new comboEmblemASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new MaxAttackForRacePlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ChangeAttackElementAndSingleAttackUpStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AccumulateAttackToNextRoundASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new heartEmblemASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new DragonAttackUpAndReduceDamageStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new CannotRecoverStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new SaverPowerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AddEnemyCDbyElementStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new SaveComboStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ReduceDragonDamage_PlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ChangeAttackDefence_ASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new CombineDragonDamage_ASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ReturnAttackAndHpOverPercentNoDieState(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new NewPlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new heartEmblemV2ASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AddXBaseOnEnemyKillPlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new IncreaseType3PassiveSkillMaxAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new IncreaseType3PassiveSkillMaxAttackV2Status(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new FreeMoveGem_Status(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ExtraFullAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new BlockEnemeyAttributePlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new RecoverAndCanSurviveWhenHPOverStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ParryPlayerStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AddSpecificElementDamageStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new MoreDropComboMoreComboDamageStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new AteGemtoDropAnotherGemStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new CountMenberElementIncreaseAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new CountAteElementIncreaseAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ExtendAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ConsecutiveDropASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new IncreaseSelfDamageASStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new MoreBloodMoreAttackStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new OneMonsterAttackUpStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ChangePuzzleGemEveryRoundStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new EnemyDefenceZeroStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new NearMonsterAttackUpStatus(saveArray, ref saveArrayCounter),
		(int[] saveArray, ref int saveArrayCounter) => new ExtraAttackStatus(saveArray, ref saveArrayCounter)
	};
	public string name;

	public int turnLeft;
	/// <summary>
	/// Shows the count only for 1 through 98: turnLeft 3 gives "3", while 0, negatives and 99 or
	/// more give an empty string.
	/// </summary>
	public string turnLeftDisplay
	{
		get {
			if(turnLeft < 99 && turnLeft > 0)
				return turnLeft.ToString();
			return string.Empty;
		}
	}

	public IconIndex iconIndex;
	
	//first one is ID for each status, second is grouping.
	public int id;
	/// <summary>
	/// CheckCanCoexist compares only grouping, so different ids with the same grouping still
	/// conflict.
	/// </summary>
	public int grouping;

	/// <summary>
	/// Static, so one SkillEffect is shared by every status instance; it stays null until Init
	/// runs.
	/// </summary>
	public static SkillEffect skillEffect;

	public PlayerMonsterInstance _playerMonsterInstance;

	protected Status()
	{
	}

	/// <summary>
	/// Reads the GamePlay singleton, so that singleton must exist before this is called.
	/// </summary>
	public static void Init()
	{
		skillEffect = GamePlay.getInstance().skillEffect;
	}

	/// <summary>
	/// The base version does nothing; subclasses supply any behavior.
	/// </summary>
	public virtual void DeActivate()
	{
		
	}

	/// <summary>
	/// The base version writes nothing and leaves the counter unchanged. An override that writes
	/// values should advance the counter by exactly as many values as the matching restoreStatus
	/// constructor reads back.
	/// </summary>
	public virtual void Save(int[] saveArray, ref int saveArrayCounter)
	{
		
	}

	/// <summary>
	/// Both arguments are dereferenced, so a null status throws NullReferenceException.
	/// </summary>
	public static bool CheckCanCoexist(Status status1, Status status2)
	{
		if(status1.grouping == status2.grouping)
			return false;
		return true;
	}

	/// <summary>
	/// The default canCombineNum of -1 selects a strict check: any live enemy already holding this
	/// grouping at lv or above blocks it. Any other value selects a permissive check: it passes if
	/// at least one live enemy can still take or stack the status.
	/// </summary>
	public static bool CanUseThisEnemyStatus(int grouping, int canCombineNum = -1, int lv = 0)
	{
		if (canCombineNum == -1)
		{
			// In this branch an empty BattleZoneEnemy list, or only dead, hidden or dying enemies,
			// falls through to true.
			for(int i = 0; i< Labyrinth.BattleZoneEnemy.Count;i++)
			{
				for(int j = 0; j<Labyrinth.BattleZoneEnemy[i].myStatusCounter;j++)
				{
					// The liveness test sits inside the status loop, so statuses on dead, hidden
					// or waitingToDie enemies are ignored. With the default lv of 0, any matching
					// status whose lv is 0 or more blocks.
					if(!Labyrinth.BattleZoneEnemy[i].isDead && !Labyrinth.BattleZoneEnemy[i].hided && !Labyrinth.BattleZoneEnemy[i].waitingToDie && Labyrinth.BattleZoneEnemy[i].myStatus[j].grouping == grouping && Labyrinth.BattleZoneEnemy[i].myStatus[j].lv >= lv )
						return false;
				}
			}
		}
		else
		{
			// The loop returns on the first live enemy that qualifies; an enemy that does not
			// qualify moves the loop on to the next enemy.
			for(int i = 0; i<Labyrinth.BattleZoneEnemy.Count;i++)
			{
				if(!Labyrinth.BattleZoneEnemy[i].isDead && !Labyrinth.BattleZoneEnemy[i].hided && !Labyrinth.BattleZoneEnemy[i].waitingToDie)
				{
					// A live enemy with no statuses can always take a new one.
					if(Labyrinth.BattleZoneEnemy[i].myStatusCounter == 0)
						return true;
					bool found = false;
					for(int j = 0; j<Labyrinth.BattleZoneEnemy[i].myStatusCounter;j++)
					{
						if(Labyrinth.BattleZoneEnemy[i].myStatus[j].grouping == grouping)
						{
							// A matching status still allows stacking if its level is lower or its
							// alreadyCombinedNum is below the limit. Example: with canCombineNum
							// 2, a status with alreadyCombinedNum 1 passes, but one at 2 with
							// equal lv does not.
							if(Labyrinth.BattleZoneEnemy[i].myStatus[j].lv < lv ||
							   Labyrinth.BattleZoneEnemy[i].myStatus[j].alreadyCombinedNum < canCombineNum)
								return true;
							found = true;
						}
					}
					// No status of this grouping on this enemy, so it can receive one.
					if(!found)
						return true;
				}
			}
			// Reached when no live enemy qualified, including when there are no live enemies at
			// all.
			return false;
		}

		return true;
	}

	/// <summary>
	/// Decides by each stored status's own canCombineNum; the parameter is not read in the shown
	/// code.
	/// </summary>
	public static bool CanUseThisPlayerStatus(int grouping, int canCombineNum = 0)
	{
		if (Labyrinth.statusCounter == 0)
			return true;

		for (int i = 0; i < Labyrinth.statusCounter; i++)
		{
			// A matching status whose canCombineNum is 0 blocks. Example: stored groupings [3,5]
			// with the second at canCombineNum 0 and grouping 5 requested gives false at i = 1.
			if (Labyrinth.status[i].grouping == grouping && Labyrinth.status[i].canCombineNum == 0)
				return false;
			// Returns true only after the last entry has been checked without a block.
			if (i == Labyrinth.statusCounter - 1)
				return true;
		}
		// Reached only when statusCounter is negative, since the 0 case returned earlier.
		return false;
	}
}
