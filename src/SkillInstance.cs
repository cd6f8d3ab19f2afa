/*
 * Declares the delegate signatures and selector enums used by battle skills, plus an abstract base
 * whose static members act as a shared event hub and toolkit for those skills. Gameplay code
 * raises each battle phase through a static wrapper that invokes the matching event only when it
 * has subscribers, and many handlers can rewrite values passed by ref, such as damage, delays or
 * skip flags. The helpers scale team attack power, select team members by race or element, look up
 * enemy attributes, draw input blockers and masks, and add markers to the HP bar. ClearAllSkills
 * and the matching ReInitSkills overload form a pair: the first writes statuses, attributes and
 * skills into a static int buffer and tears skills down, the second rebuilds the team and reads
 * the buffer back in the same order. EmptyEvent drops the subscribers between sessions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Signature for the first and last enemy-damage stages; damage and ignoreElement are passed by
/// ref, so each handler sees whatever the previous handler left.
/// </summary>
public delegate void VoidDelegateRefFloatS(PlayerMonsterInstance attacker, ref float damage, int element,EnemyInstance enemyInstance ,ref bool ignoreElement, bool isTesting, int attackType);

/// <summary>
/// Signature for the middle enemy-damage stage; oldDamage is the damage as it stood before any
/// stage ran, so a handler can work from the unmodified value while still rewriting damage.
/// </summary>
public delegate void VoidDelegateRefFloatS1(PlayerMonsterInstance attacker, float oldDamage, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType);
	
/// <summary>
/// Signature for the post-defence stage, where both the current and the earlier damage value can be
/// rewritten.
/// </summary>
public delegate void VoidDelegateRefFloatSS(PlayerMonsterInstance attacker, ref float damage,ref float oldDamage, int element, EnemyInstance enemyInstance, bool ifYesDoNotDisplayEffect, int attackType);

/// <summary>
/// Signature for the first player-damage stage; damageType and the two ignore flags are by ref
/// here, so only this stage can set them, and later stages get them by value.
/// </summary>
public delegate void VoidDelegateRefFloatMB0(ref float damage, EnemyInstance enemyInstance, int element,bool directAttack, ref int damageType, ref bool ignorePercent, ref bool ignoreConstant, bool isTesting);

/// <summary>
/// Signature for the later player-damage stages, which can still change damage but only read the
/// flags chosen by the first stage.
/// </summary>
public delegate void VoidDelegateRefFloatMB1(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack, int damageType, bool ignorePercent, bool ignoreConstant, bool isTesting);
		
public delegate void VoidDelegate();
/// <summary>
/// Signature for combo handlers; percent and additonalPercentToMagnitude are by ref so handlers can
/// add to the combo's effect.
/// </summary>
public delegate void VoidDelegateIntIntIntV3(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude);


/// <summary>
/// Signature that lets handlers cancel an enemy attack, add waiting time before or after it, or
/// override its damage.
/// </summary>
public delegate void VoidDelegateEIBoolRefFloat(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTimeAfterAttack, 
	ref float overrideDamage, ref float additionalSeparateTimeBeforeAttack);
public delegate void VoidDelegateEIFI(PlayerMonsterInstance attacker, EnemyInstance enemyInstance, float damage, int element, int attackType);
public delegate void VoidDelegateGetHurt2(EnemyInstance enemyInstance, float damage, int element);
public delegate void VoidDelegateActiveSkill(ActiveSkill activeSkill);
public delegate void VoidDelegateActiveSkillPI(ActiveSkill activeSkill, PlayerMonsterInstance caster);
public delegate void VoidDelegateEII(EnemyInstance enemyInstance,int element);
public delegate void VoidDelegateGemInt(PuzzleGem gem, int type);
public delegate void VoidDelegateGemRefInt(PuzzleGem puzzleGem, ref int changeToElement);

/// <summary>
/// Selector used by GetPlayerMonstersByType and IsPlayerMonsterOfThisType; for the race and element
/// cases the args array supplies the ids to match.
/// </summary>
public enum PlayerMonsterGetType
{
	WHOLE_TEAM,
	BASE_ON_RACE,
	BASE_ON_ELEMENT,
	SELF
}

public enum FloorAttributeGetType
{
	WHOLE_LABYRINTH,
	CURRENT_FLOOR,
	CURRENT_ZONE
}

public enum ArrowControl
{
	ENABLE_ARROW,
	DISABLE_ARROW,
	NO_CHANGE
}

/// <summary>
/// Instances only carry the virtual ReInit; everything else is static, so the events and helper
/// state persist until EmptyEvent or the face-hint cleanup clears them.
/// </summary>
public abstract class SkillInstance
{
	/// <summary>
	/// Lazily loaded prefab; while it is null the two lists below are treated as not created.
	/// </summary>
	private static GameObject playerFaceHintPrefab;
	/// <summary>
	/// Parallel lists: playerFaceHint[i] is the hint object shown for playerFaceHintOwner[i], so
	/// every add and remove must touch both at the same index.
	/// </summary>
	private static List<PlayerMonsterInstance> playerFaceHintOwner;
	private static List<LessHpCanUseControl> playerFaceHint;
	
	/// <summary>
	/// The first call loads the prefab, creates both lists and subscribes DestroyPlayerFaceHint to
	/// exitGameplayEvent. A monster that already owns a hint returns early, so each monster has at
	/// most one.
	/// </summary>
	public static void DisplayPlayerFaceHint(PlayerMonsterInstance playerMonsterInstance)
	{
		if(playerFaceHintPrefab == null)
		{
			playerFaceHintPrefab = Resources.Load("LessHpCanUse") as GameObject;
			SkillInstance.exitGameplayEvent += DestroyPlayerFaceHint;
			playerFaceHintOwner = new List<PlayerMonsterInstance>();
			playerFaceHint = new List<LessHpCanUseControl>();
		}
		for(int i = 0;i < playerFaceHintOwner.Count;i++)
			if(playerFaceHintOwner[i] == playerMonsterInstance)
				return;
		playerFaceHintOwner.Add(playerMonsterInstance);
		// Spawned at the monster's position moved one unit towards negative z, then parented to
		// the monster's transform so it follows it.
		playerFaceHint.Add((GameObject.Instantiate(playerFaceHintPrefab,playerMonsterInstance.myT.position+new Vector3(0,0,-1),Quaternion.identity) as GameObject).GetComponent<LessHpCanUseControl>());
		playerFaceHint[playerFaceHint.Count-1].transform.parent = playerMonsterInstance.myT;
	}
	
	/// <summary>
	/// Does nothing before the first Display call or after DestroyPlayerFaceHint has nulled the
	/// prefab. Matching entries are removed from both lists at the same index to keep them aligned.
	/// </summary>
	public static void UnDisplayPlayerFaceHint(PlayerMonsterInstance playerMonsterInstance)
	{
		if(playerFaceHintPrefab == null)
			return;
		for(int i = 0;i < playerFaceHintOwner.Count;i++)
		{
			if(playerFaceHintOwner[i] == playerMonsterInstance)
			{
				playerFaceHint[i].RemoveEffect();
				playerFaceHint.RemoveAt(i);
				playerFaceHintOwner.RemoveAt(i);
			}
		}
	}
	
	/// <summary>
	/// Coroutine variant, which must be run through StartCoroutine. The prefab is checked again
	/// after the wait because an exit during the delay nulls the lists.
	/// </summary>
	public static IEnumerator UnDisplayPlayerFaceHint(PlayerMonsterInstance playerMonsterInstance,float time)
	{
		if(playerFaceHintPrefab == null)
			yield break;
		yield return new WaitForSeconds(time);
		if(playerFaceHintPrefab == null)
			yield break;
		for(int i = 0;i < playerFaceHintOwner.Count;i++)
		{
			if(playerFaceHintOwner[i] == playerMonsterInstance)
			{
				playerFaceHint[i].RemoveEffect();
				playerFaceHint.RemoveAt(i);
				playerFaceHintOwner.RemoveAt(i);
			}
		}
	}
	
	/// <summary>
	/// Unsubscribes itself first so that a later DisplayPlayerFaceHint subscribes exactly once
	/// again. Nulling the prefab makes the next Display rebuild everything from scratch.
	/// </summary>
	private static void DestroyPlayerFaceHint()
	{
		SkillInstance.exitGameplayEvent -= DestroyPlayerFaceHint;
		for(int i = 0;i < playerFaceHint.Count;i++)
			playerFaceHint[i].RemoveEffect();
		playerFaceHintOwner = null;
		playerFaceHint = null;
		playerFaceHintPrefab = null;
	}
	
	
	
	public static Labyrinth lab;
	/// <summary>
	/// Set of keys that currently want the top-part block; the block object exists while this list
	/// is non-empty.
	/// </summary>
	public static List<object> keyOfTopPartBlock = new List<object>();
	/// <summary>
	/// Each event below is raised through a static wrapper of the same name that checks for
	/// subscribers first. Numbered variants of one hook run in a fixed order inside their wrapper.
	/// </summary>
	public static event VoidDelegateRefFloatS alterToEnemyDamage00Event;
	public static event VoidDelegateRefFloatS1 alterToEnemyDamage0Event;
	public static event VoidDelegateRefFloatS alterToEnemyDamageEvent;
	public static event VoidDelegateRefFloatSS alterToEnemyDamageAfterDefenceEvent;
	public static event VoidDelegateRefFloatMB0 alterToPlayerDamage0Event;
	public static event VoidDelegateRefFloatMB1 alterToPlayerDamageEvent;
	public static event VoidDelegateRefFloatMB1 alterToPlayerDamage2Event;
	public static event VoidDelegateRefFloatMB1 alterToPlayerDamage3Event;
    public static event VoidDelegateRefFloatBool alterPlayerHPEvent;
    public static event VoidDelegateF getAlterPlayerHPEvent;
    public static event VoidDelegate startProcessPlayerRoundEvent;
	public static event VoidDelegate performPlayerAttackEvent;
    public static event VoidDelegate performPlayerAttack1Event;
    public static event VoidDelegate performPlayerAttack2Event;
    public static event VoidDelegate performPlayerAttack3Event;
    public static event VoidDelegate startMoveGemEvent;
	public static event VoidDelegateIntIntRefbool movingGemEvent;
	public static event VoidDelegateIntIntIntV3 eatComboEvent;
	public static event VoidDelegate eventCalledBeforeNewGemMoveDown;
	public static event VoidDelegate beforeEndWholeRoundEvent;
    public static event VoidDelegate endWholeRoundEvent;
    public static event VoidDelegate endWholeRoundForExtraMoveGemEvent;
    public static event VoidDelegateRefFloat finishDamageEnemyEvent;
    public static event VoidDelegate startProcessEnemyRoundEvent;
    public static event VoidDelegate performEnemyAttackEvent;
    public static event VoidDelegateEIBoolRefFloat separateEnemyAttackEvent;
    public static event VoidDelegateEIFI getHurtDamageEvent;
    public static event VoidDelegateGetHurt2 getHurtDamage2Event;
    public static event VoidDelegateActiveSkill useSkillEvent;
	public static event VoidDelegateActiveSkillPI endUseSkillEvent;
    public static event VoidDelegate enterBattleZoneEvent;
	public static event VoidDelegateRefBool endBattleZoneEvent;
	public static event VoidDelegate exitGameplayEvent;
	public static event VoidDelegate reInitEvent;
	public static event VoidDelegateEII skillChangeElementEvent;
	public static event VoidDelegate fingerUpEvent;
	public static event VoidDelegate enemyAppearedEvent;
	public static event VoidDelegate retrySuccessEvent;
	public static event VoidDelegate activateSkillAfterEnemyAppearEvent;
	public static event VoidDelegateIntInt fingerDownEvent;
	public static event VoidDelegate actualFingerUpEvent;
    public static event VoidDelegateGemInt changePuzzleGemEvent;
	public static event VoidDelegate afterEnemyAttackEvent;
    public static event VoidDelegate gameOverEvent;
	public static event VoidDelegate puzzleAppearedEvent;
	public static event VoidDelegate afterEvolveEvent;
	public static event VoidDelegateRefBool victoryEvent;
	public static event VoidDelegateGemRefInt changePuzzleLvEvent;
	public static event VoidDelegate startDropGemEvent;
	public static event VoidDelegate finishFirstDetectionEvent;
	public static event VoidDelegate returnControlToGameplayEvent;
	public static event VoidDelegate enemyChangedHPBarEvent;
	
	public static event VoidDelegateEatGem eatGemEvent;
    public static event VoidDelegateRefIntArrayInt changeGemElementActiveSkillEvent;

    /// <summary>
    /// Created once by DrawRulerToTimeBar2; while it is non-null, further ruler requests return
    /// early.
    /// </summary>
    public static GameObject rulerGO;
    public static SkillEffect skillEffect;
	/// <summary>
	/// Shared block object built by AddTopPartBlock and destroyed by RemoveTopPartBlock when its
	/// last key is removed.
	/// </summary>
	private static GameObject topPartBlockGO;

    /// <summary>
    /// Empty default, so subclasses override it only when they hold state to reset.
    /// </summary>
    public virtual void ReInit()
    {
	}

    /// <summary>
    /// Drops all listed subscribers at the end of a session so handlers from one run do not fire in
    /// the next.
    /// </summary>
    public static void EmptyEvent()
    {
        alterToEnemyDamage00Event = null;
		alterToEnemyDamage0Event = null;
        alterToEnemyDamageEvent = null;
		alterToEnemyDamageAfterDefenceEvent = null;
		
		alterToPlayerDamage0Event = null;
        alterToPlayerDamageEvent = null;
        alterToPlayerDamage2Event = null;
        alterToPlayerDamage3Event = null;
		alterPlayerHPEvent = null;
        getAlterPlayerHPEvent = null;
        startProcessPlayerRoundEvent = null;
		performPlayerAttackEvent = null;
        performPlayerAttack1Event = null;
        performPlayerAttack2Event = null;
        performPlayerAttack3Event = null;
        startMoveGemEvent = null;
		movingGemEvent = null;
		eatComboEvent = null;
		eventCalledBeforeNewGemMoveDown = null;
		beforeEndWholeRoundEvent = null;
        endWholeRoundEvent = null;
        finishDamageEnemyEvent = null;
        startProcessEnemyRoundEvent = null;
        performEnemyAttackEvent = null;
        separateEnemyAttackEvent = null;
        getHurtDamageEvent = null;
        getHurtDamage2Event = null;
        useSkillEvent = null;
        enterBattleZoneEvent = null;
		endBattleZoneEvent = null;
		exitGameplayEvent = null;
        
        fingerUpEvent = null;
        fingerDownEvent = null;
        // reInitEvent is raised before it is cleared, giving its subscribers a last chance to
        // reset themselves.
        if(reInitEvent != null)
            reInitEvent();
        reInitEvent = null;

		skillChangeElementEvent = null;

        enemyAppearedEvent = null;
        retrySuccessEvent = null;
		activateSkillAfterEnemyAppearEvent = null;
        
        changePuzzleGemEvent = null;
        gameOverEvent =  null;
        actualFingerUpEvent = null;
        puzzleAppearedEvent = null;
        endWholeRoundForExtraMoveGemEvent = null;

		afterEnemyAttackEvent = null;
		afterEvolveEvent = null;
		victoryEvent = null;
		changePuzzleLvEvent = null;
		startDropGemEvent = null;
		finishFirstDetectionEvent = null;
		endUseSkillEvent = null;
		returnControlToGameplayEvent = null;
		enemyChangedHPBarEvent = null;
        eatGemEvent = null;
        changeGemElementActiveSkillEvent = null;
		// Also clears the event and object state kept by RestoreGameplay.
		RestoreGameplay.ClearEventAndGO();
	}
	
	public static void AfterEnemyAttackEvent()
	{
		if(afterEnemyAttackEvent != null)
			afterEnemyAttackEvent();
	}
	
	public static void ActivateSkillAfterEnemyAppearEvent()
	{
		if(activateSkillAfterEnemyAppearEvent != null)
			activateSkillAfterEnemyAppearEvent();
	}
	
	public static void SkillChangeElementEvent(EnemyInstance enemyInstance,int element)
	{
		if(skillChangeElementEvent != null)
			skillChangeElementEvent(enemyInstance,element);
	}
	
	/// <summary>
	/// The caller sets the initial ref values; with no subscribers they come back unchanged, so the
	/// attack proceeds with the caller's defaults.
	/// </summary>
	public static void SeparateEnemyAttackEvent(EnemyInstance enemyInstance, ref bool enemyStillPerformAttack, ref float additionalSeparateTimeAfterAttack, 
	ref float overrideDamage, ref float additionalSeparateTimeBeforeAttack)
	{
		if(separateEnemyAttackEvent != null)
			separateEnemyAttackEvent(enemyInstance,ref enemyStillPerformAttack,ref additionalSeparateTimeAfterAttack,ref overrideDamage,ref additionalSeparateTimeBeforeAttack);
	}
	
	/// <summary>
	/// Runs three stages in order: 00, then 0, then the plain event. oldDamage is captured before
	/// stage 00, so if damage is 100 and a stage-00 handler doubles it, stage 0 receives oldDamage
	/// 100 and damage 200.
	/// </summary>
	public static void AlterToEnemyDamageEvent(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting, int attackType)
	{
		float oldDamage = damage;
		if(alterToEnemyDamage00Event != null)
			alterToEnemyDamage00Event(attacker,ref damage,element,enemyInstance,ref ignoreElement,isTesting,attackType);
		
		if(alterToEnemyDamage0Event != null)
			alterToEnemyDamage0Event(attacker,oldDamage,ref damage,element,enemyInstance,ref ignoreElement,isTesting,attackType);
		
		if(alterToEnemyDamageEvent != null)
			alterToEnemyDamageEvent(attacker,ref damage,element,enemyInstance,ref ignoreElement,isTesting,attackType);
	}
	
	public static void AlterToEnemyDamageAfterDefenceEvent(PlayerMonsterInstance attacker, ref float damage,ref float oldDamage, int element, EnemyInstance enemyInstance, bool ifYesDoNotDisplayEffect, int attackType)
	{
		if(alterToEnemyDamageAfterDefenceEvent != null)
			alterToEnemyDamageAfterDefenceEvent(attacker,ref damage,ref oldDamage,element,enemyInstance,ifYesDoNotDisplayEffect,attackType);
	}
	
	/// <summary>
	/// Damage to the player is handled as a negative value here. Stage 0 may pick damageType and
	/// the ignore flags, which start at 0 and false.
	/// </summary>
	public static void AlterToPlayerDamageEvent(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack,bool isTesting = false)
	{
		int damageType = 0;
		bool ignorePercent = false, ignoreConstant = false;
		if(alterToPlayerDamage0Event != null)
			alterToPlayerDamage0Event(ref damage,enemyInstance,element,directAttack,ref damageType,ref ignorePercent,ref ignoreConstant,isTesting);
		
		if(alterToPlayerDamageEvent != null)
			alterToPlayerDamageEvent(ref damage,enemyInstance,element,directAttack,damageType,ignorePercent,ignoreConstant,isTesting);
		// Unless the chosen damageType skips reduction, the defence value is added and the result
		// is capped at -1. With damage -50 and a defence value of 20 the result is -30; with a
		// value of 60 it would be 10, which is clamped to -1.
		if(!IgnoreDamageType.IsIgnoreReduceDamage(damageType))
		{
			damage += PlayerData.playerDenfenceManager.Value;
			if(damage > -1)
				damage = -1;
		}
		// Stages 2 and 3 run after defence, so they see the reduced value.
		if(alterToPlayerDamage2Event != null)
			alterToPlayerDamage2Event(ref damage,enemyInstance,element,directAttack,damageType,ignorePercent,ignoreConstant,isTesting);
		
		if(alterToPlayerDamage3Event != null)
			alterToPlayerDamage3Event(ref damage,enemyInstance,element,directAttack,damageType,ignorePercent,ignoreConstant,isTesting);
	}
	
	public static void StartProcessPlayerRoundEvent()
	{
		if(startProcessPlayerRoundEvent != null)
			startProcessPlayerRoundEvent();
	}
	
	public static void MovingGemEvent(int xIndex, int yIndex, ref bool instantStop)
	{
		if(movingGemEvent != null)
			movingGemEvent(xIndex,yIndex,ref instantStop);
	}
	
	public static void FinishDamageEnemyEvent(ref float delayTime)
	{
		if(finishDamageEnemyEvent != null)
			finishDamageEnemyEvent(ref delayTime);		
	}

	public static void EventCalledBeforeNewGemMoveDown()
	{
		if(eventCalledBeforeNewGemMoveDown != null)
			eventCalledBeforeNewGemMoveDown();
	}
	
	/// <summary>
	/// Modifier handlers adjust magnitude by ref first, then getAlterPlayerHPEvent only receives
	/// the final value. With no subscribers the input is returned unchanged.
	/// </summary>
	public static float AlterPlayerHPEvent(float magnitude,bool forceHeal)
	{
		if(alterPlayerHPEvent != null)
			alterPlayerHPEvent(ref magnitude,forceHeal);
		
		if(getAlterPlayerHPEvent != null)
			getAlterPlayerHPEvent(magnitude);
		return magnitude;
	}
	
	/// <summary>
	/// Raises the four attack stages one after another, so a handler that must act after others
	/// subscribes to a later-numbered event.
	/// </summary>
	public static void PerformPlayerAttackEvent()
	{
		if(performPlayerAttackEvent != null)
			performPlayerAttackEvent();
		if(performPlayerAttack1Event != null)
			performPlayerAttack1Event();
		if(performPlayerAttack2Event != null)
			performPlayerAttack2Event();
		if(performPlayerAttack3Event != null)
			performPlayerAttack3Event();
	}
	
	/// <summary>
	/// Input blocking is lifted before subscribers run, whether or not any are attached.
	/// </summary>
	public static void EndWholeRoundEvent()
	{
		RestoreGameplay.BlockInput(false);
		
		if(endWholeRoundEvent != null)
			endWholeRoundEvent();
	}
	
	/// <summary>
	/// Handlers can add to percent and additonalPercentToMagnitude, and the caller reads the totals
	/// after this returns.
	/// </summary>
	public static void EatComboEvent(int numEaten,int numEatenLv2, int element, Vector3 pos,PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
	{
		if(eatComboEvent != null)
			eatComboEvent(numEaten,numEatenLv2,element,pos,eatenGem,ref percent,ref additonalPercentToMagnitude);
	}

	public static void EnterBattleZoneEvent()
	{
		if(enterBattleZoneEvent != null)
			enterBattleZoneEvent();
	}
	
	/// <summary>
	/// A handler sets skipEndBattleZone to ask the caller not to run its normal end-of-zone flow.
	/// </summary>
	public static void EndBattleZoneEvent(ref bool skipEndBattleZone)
	{
		if(endBattleZoneEvent != null)
			endBattleZoneEvent(ref skipEndBattleZone);
	}
	
	public static void UseSkillEvent(ActiveSkill activeSkill)
	{
		if(useSkillEvent != null)
			useSkillEvent(activeSkill);
	}
	
	public static void ExitGameplayEvent()
	{
		if(exitGameplayEvent != null)
			exitGameplayEvent();
	}
	
	public static void PerformEnemyAttackEvent()
	{
		if(performEnemyAttackEvent != null)
			performEnemyAttackEvent();
	}
	
	public static void StartMoveGemEvent()
	{
		if(startMoveGemEvent != null)
			startMoveGemEvent();
	}
	
	public static void GetHurtDamageEvent(PlayerMonsterInstance attacker,EnemyInstance enemyInstance,float damage,int element,int attackType)
	{
		if(getHurtDamageEvent != null)
			getHurtDamageEvent(attacker,enemyInstance,damage,element,attackType);
	}
	
	public static void GetHurtDamage2Event(EnemyInstance enemyInstance,float damage,int element)
	{
		if(getHurtDamage2Event != null)
			getHurtDamage2Event(enemyInstance,damage,element);
	}
	
	public static void FingerUpEvent()
	{
		if(fingerUpEvent != null)
			fingerUpEvent();
	}
		
	public static void EnemyAppearedEvent()
	{
		if(enemyAppearedEvent != null)
			enemyAppearedEvent();
	}
	
	/// <summary>
	/// Schedules the event on the CoroutineControl singleton. Subscribers are checked when the
	/// delay ends, not when it is scheduled.
	/// </summary>
	public static void EnemyAppearedEvent(float time)
	{
		CoroutineControl.instance.StartCoroutine(DelayedEnemeyAppearedEvent(time));
	}
	
	static IEnumerator DelayedEnemeyAppearedEvent(float time)
	{
		yield return new WaitForSeconds(time);
		if(enemyAppearedEvent != null)
			enemyAppearedEvent();
	}
	
	public static void RetrySuccessEvent()
	{
		if(retrySuccessEvent != null)
			retrySuccessEvent();
	}
	
	public static void BeforeEndWholeRoundEvent()
	{
		if(beforeEndWholeRoundEvent != null)
			beforeEndWholeRoundEvent();
	}
	
	public static void StartProcessEnemyRoundEvent()
	{
		if(startProcessEnemyRoundEvent != null)
			startProcessEnemyRoundEvent();
	}
	
	public static void FingerDownEvent(int xIndex,int yIndex)
	{
		if(fingerDownEvent != null)
			fingerDownEvent(xIndex,yIndex);
	}
	
	public static void ChangePuzzleGemEvent(PuzzleGem gem,int type)
	{
		if(changePuzzleGemEvent != null)
			changePuzzleGemEvent(gem,type);
	}

	public static void GameOverEvent()
	{
		if(gameOverEvent != null)
			gameOverEvent();
	}
	
	public static void ActualFingerUpEvent()
	{
		if(actualFingerUpEvent != null)
			actualFingerUpEvent();
	}
	
	public static void PuzzleAppearedEvent()
	{
		if(puzzleAppearedEvent != null)
			puzzleAppearedEvent();
	}
	
	public static void EndWholeRoundForExtraMoveGemEvent()
	{
		if(endWholeRoundForExtraMoveGemEvent != null)
			endWholeRoundForExtraMoveGemEvent();
	}
	
	public static void AfterEvolveEvent()
	{
		if(afterEvolveEvent != null)
			afterEvolveEvent();
	}
	
	/// <summary>
	/// A handler can set skipVictoryFlow so the caller bypasses its usual victory sequence.
	/// </summary>
	public static void VictoryEvent(ref bool skipVictoryFlow)
	{
		if(victoryEvent != null)
		{
			victoryEvent(ref skipVictoryFlow);
		}
	}

	/// <summary>
	/// Handlers may replace changeToElement, which the caller then uses for the gem.
	/// </summary>
	public static void ChangePuzzleLvEvent(PuzzleGem puzzleGem,ref int changeToElement)
	{
		if(changePuzzleLvEvent != null)
		{
			changePuzzleLvEvent(puzzleGem,ref changeToElement);
		}
	}
	
	public static void StartDropGemEvent()
	{
		if(startDropGemEvent != null)
			startDropGemEvent();
	}

	public static void FinishFirstDetectionEvent()
	{
		if(finishFirstDetectionEvent != null)
			finishFirstDetectionEvent();
	}
	
	public static void EndUseSkillEvent(ActiveSkill activeSkill,PlayerMonsterInstance caster)
	{
		if(endUseSkillEvent != null)	
			endUseSkillEvent(activeSkill,caster);
	}
	
	public static void ReturnControlToGameplayEvent()
	{
		if(returnControlToGameplayEvent != null)
		{
			returnControlToGameplayEvent();
		}
	}
	
	public static void EnemyChangedHPBarEvent()
	{
		if(enemyChangedHPBarEvent != null)
			enemyChangedHPBarEvent();
	}

	public static void EatGemEvent(int magnitude, int numOfLv2, int element, Vector3 eatPos, bool fullCharge, ref float percent, ref float additionalPercentToMagnitude, int originalElement)
	{
		if(eatGemEvent != null)
			eatGemEvent(magnitude,numOfLv2,element,eatPos,fullCharge,ref percent,ref additionalPercentToMagnitude,originalElement);
	}
    
    /// <summary>
    /// The index array is passed by ref, so a handler may swap in a different array.
    /// </summary>
    public static void ChangeGemElementActiveSkillEvent(ref int[] puzzleIndex, int type)
    {
        if(changeGemElementActiveSkillEvent != null)
            changeGemElementActiveSkillEvent(ref puzzleIndex, type);
    }

    //----------------- Supporting Method ----------------------

    //base on damagePercent
    public static void MultiplyPlayerDamageBeforeAttack(float damagePercent, PlayerMonsterInstance jumper = null)
    {
		// Multiplies the stored attack power of every team member whose power is above 0.1, so
		// members with no pending attack are left alone. For example, a power of 200 with
		// damagePercent 1.5 becomes 300.
		bool actuallyUseSkill = false;
		for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
		{
			if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f)
			{
				Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * damagePercent;
				Labyrinth.LevelPlayerMonster[j].JumpDigital();
				actuallyUseSkill = true;
			}
		}
		// Sound, the player-attack delay and the passive-skill display only happen when at least
		// one member changed and a jumper is given; with jumper null the scaling is applied
		// silently.
		if(actuallyUseSkill && jumper != null)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
			jumper.UsePassiveSkill();
		}
    }
    
    /// <summary>
    /// Same scaling, limited to members whose element equals element1 or element2; the default of
    /// -1 for element2 matches only a member whose element is -1.
    /// </summary>
    public static void MultiplyPlayerElementDamageBeforeAttack(float damagePercent,PlayerMonsterInstance jumper,int element1,int element2 = -1)
    {
        bool actuallyUseSkill = false;
		for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
		{
			if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f)
			{
				if(Labyrinth.LevelPlayerMonster[j].mData.mElement == element1 || Labyrinth.LevelPlayerMonster[j].mData.mElement == element2){
					Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * damagePercent;
					Labyrinth.LevelPlayerMonster[j].JumpDigital();
					actuallyUseSkill = true;
				}
			}
		}
		if(actuallyUseSkill && jumper != null)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
			jumper.UsePassiveSkill();
		}
    }
    
    /// <summary>
    /// Race-filtered version; a member is scaled once even when it matches both races.
    /// </summary>
    public static void MultiplyPlayerRaceDamageBeforeAttack(float damagePercent,PlayerMonsterInstance jumper,int race1,int race2 = -1)
    {
        bool actuallyUseSkill = false;
		for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
		{
			if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f)
			{
				if(Labyrinth.LevelPlayerMonster[j].mData.IsRace(race1) || Labyrinth.LevelPlayerMonster[j].mData.IsRace(race2)){
					Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * damagePercent;
					Labyrinth.LevelPlayerMonster[j].JumpDigital();
					actuallyUseSkill = true;
				}
			}
		}
		if(actuallyUseSkill && jumper != null)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
			jumper.UsePassiveSkill();
		}
    }
    
    /// <summary>
    /// Scales only the members at the given team positions, so each entry must be a valid index
    /// into LevelPlayerMonster. A position listed twice is scaled twice, e.g. [0,0] with 2.0
    /// multiplies member 0's power by 4.
    /// </summary>
    public static void MultiplyPlayerDamageBeforeAttack(float damagePercent,int[] playerMonsterID,PlayerMonsterInstance jumper = null)
    {
        bool actuallyUseSkill = false;
		for (int j = 0; j < playerMonsterID.Length; j++)
		{
			if (Labyrinth.LevelPlayerMonster[playerMonsterID[j]].mData.mAimPower > 0.1f)
			{
				Labyrinth.LevelPlayerMonster[playerMonsterID[j]].mData.mAimPower = Labyrinth.LevelPlayerMonster[playerMonsterID[j]].mData.mAimPower * damagePercent;
				Labyrinth.LevelPlayerMonster[playerMonsterID[j]].JumpDigital();
				actuallyUseSkill = true;
			}
		}
		if(actuallyUseSkill && jumper != null)
		{
			AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
			Labyrinth.delayPlayerAttack = true;
			jumper.UsePassiveSkill();
		}
    }

    
    /// <summary>
    /// Collects team members that have any of the given races, in team order. The inner break stops
    /// a member with several matching races from being added twice. A team-sized array is filled,
    /// then copied into an array of exactly the matched count, so an empty race list yields an
    /// empty array.
    /// </summary>
    public static PlayerMonsterInstance[] GetPlayerMonstersByRace(int[] race)
    {
        PlayerMonsterInstance[] pmi = new PlayerMonsterInstance[Labyrinth.LevelPlayerMonster.Count];
        int counter = 0;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            for (int j = 0; j < race.Length; j++)
            {
                if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(race[j]))
                {
                    pmi[counter++] = Labyrinth.LevelPlayerMonster[i];
                    break;
                }
            }
        }
        PlayerMonsterInstance[] pmi2= new PlayerMonsterInstance[counter];
        System.Array.Copy(pmi, pmi2, counter);
        return pmi2;
    }

    /// <summary>
    /// Same approach as the race version, matching on element; each member appears at most once
    /// because of the break.
    /// </summary>
    public static PlayerMonsterInstance[] GetPlayerMonstersByElement(int[] element)
    {
        PlayerMonsterInstance[] pmi = new PlayerMonsterInstance[Labyrinth.LevelPlayerMonster.Count];
        int counter = 0;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            for (int j = 0; j < element.Length; j++)
            {
                if (Labyrinth.LevelPlayerMonster[i].mData.mElement == element[j])
                {
                    pmi[counter++] = Labyrinth.LevelPlayerMonster[i];
                    break;
                }
            }
        }
        PlayerMonsterInstance[] pmi2 = new PlayerMonsterInstance[counter];
        System.Array.Copy(pmi, pmi2, counter);
        return pmi2;
	}

    /// <summary>
    /// WHOLE_TEAM returns a fresh array built from the team list; SELF returns the given monster
    /// alone, or an empty array when it is null.
    /// </summary>
    public static PlayerMonsterInstance[] GetPlayerMonstersByType(PlayerMonsterGetType type, int[] args, PlayerMonsterInstance playerMonster)
    {
        switch(type)
        {
            case PlayerMonsterGetType.WHOLE_TEAM:
                return Labyrinth.LevelPlayerMonster.ToArray();
            case PlayerMonsterGetType.BASE_ON_RACE:
                return GetPlayerMonstersByRace(args);
            case PlayerMonsterGetType.BASE_ON_ELEMENT:
                return GetPlayerMonstersByElement(args);
            case PlayerMonsterGetType.SELF:
                return playerMonster != null? new PlayerMonsterInstance[] { playerMonster}: new PlayerMonsterInstance[0];
            default:
                return new PlayerMonsterInstance[0];
        }
    }
	
	/// <summary>
	/// WHOLE_TEAM is always true; race and element return true on the first id that matches. SELF
	/// and any other value fall through to false.
	/// </summary>
	public static bool IsPlayerMonsterOfThisType(PlayerMonsterInstance playerMonster, PlayerMonsterGetType type, int[] args)
	{
        switch (type)
        {
            case PlayerMonsterGetType.WHOLE_TEAM:
                return true;
            case PlayerMonsterGetType.BASE_ON_RACE:
                for (int i = 0; i < args.Length; ++i)
				{
                    if (playerMonster.mData.IsRace(args[i]))
                        return true;
				}
				break;
            case PlayerMonsterGetType.BASE_ON_ELEMENT:
                for (int i = 0; i < args.Length; ++i)
				{
				    if (playerMonster.mData.mElement == args[i])
					    return true;
				}
				break;
        }
		return false;
	}
	
	//manage add and find key of block layer
	
	//------------------- Method ---------------- -
	
	public static GameObject AddBlock()
	{
		// Adds a GUI button on layer 10 that extends 0.05 past each edge of the 0..1 range, then
		// destroys its renderer so nothing is drawn. The object comes from GUILibObject.tmpGO,
		// GUILib's most recently created object, and the caller must destroy it.
		GUILibObject.currentGUILayer = 10;
        GUILib.addButton(-0.05f, -0.05f, 1.1f, 1.1f, null, null, null, null);
		Object.Destroy(GUILibObject.tmpGO.renderer);
		return GUILibObject.tmpGO;
	}

    /// <summary>
    /// A new material is made on each call: black at 0.75 alpha, drawn over the same oversized
    /// rectangle as AddBlock. The z position is then overwritten with zPos so the caller controls
    /// how it layers against other objects.
    /// </summary>
    public static GameObject AddMask(float zPos)
    {
        Material square = new Material(ShaderLib.pureCoverShader);
        square.color = new Color(0, 0, 0, 0.75f);
		GUILib.addPic(-0.05f, -0.05f, 1.1f, 1.1f, square, null);
		GUILibObject.tmpT.position = new Vector3(GUILibObject.tmpT.position.x, GUILibObject.tmpT.position.y, zPos);
        return GUILibObject.tmpGO;
    }

	/// <summary>
	/// Fills two parallel outputs, the attribute and the index of its enemy in BattleZoneEnemy.
	/// Deactivated attributes are skipped, and each enemy contributes at most one entry: its own
	/// attribute if the type matches, or the first matching child of a MultiEnemyAttributeEA. Multi
	/// attributes are detected by exact type, not by subclass.
	/// </summary>
	public static void GetEnemeyWithSpecificAttribute(EnemyAttributeType enemeyAttributeType,
		ref EnemyAttribute[] enemyAttribute,ref int[] enemyInstanceIndex)
	{
		// Sized at three times the enemy count; since each enemy adds at most one entry, counter
		// never exceeds the enemy count.
		enemyAttribute = new EnemyAttribute[Labyrinth.BattleZoneEnemy.Count*3];
		enemyInstanceIndex = new int[Labyrinth.BattleZoneEnemy.Count*3];
		int counter = 0;
		for(int i = 0;i < Labyrinth.BattleZoneEnemy.Count;i++)
		{
			if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null && !Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.isDeActivated)
			{
				if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.enemyAttributeType == enemeyAttributeType)
				{
					enemyAttribute[counter] = Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute;
					enemyInstanceIndex[counter++] = i;
				}
				else if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.GetType() == typeof(MultiEnemyAttributeEA))
				{
					EnemyAttribute[] temp = (Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute as MultiEnemyAttributeEA)._enemyAttributes;
					for (int j = 0; j < temp.Length; j++)
					{
						if(temp[j].enemyAttributeType == enemeyAttributeType)
						{
							enemyAttribute[counter] = temp[j];
							enemyInstanceIndex[counter++] = i;
							break;
						}
					}
				}
			}
		}
		enemyAttribute.RemoveRange(counter,-1);
		enemyInstanceIndex.RemoveRange(counter,-1);
	}
	
	/// <summary>
	/// Same matching rules as GetEnemeyWithSpecificAttribute, but returns on the first hit without
	/// building any arrays.
	/// </summary>
	public static bool HaveEnemeyWithSpecificAttribute(EnemyAttributeType enemeyAttributeType)
	{
		for(int i = 0;i < Labyrinth.BattleZoneEnemy.Count;i++)
		{
			if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null && !Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.isDeActivated)
			{
				if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.enemyAttributeType == enemeyAttributeType)
				{
					return true;
				}
				else if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.GetType() == typeof(MultiEnemyAttributeEA))
				{
					EnemyAttribute[] temp = (Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute as MultiEnemyAttributeEA)._enemyAttributes;
					for (int j = 0; j < temp.Length; j++)
					{
						if(temp[j].enemyAttributeType == enemeyAttributeType)
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns at once if the ruler already exists; otherwise the coroutine waits for the HP bar to
	/// appear.
	/// </summary>
	public static void DrawRulerToTimeBar()
	{
		if(rulerGO != null)
			return;
		CoroutineControl.instance.StartCoroutine(DrawRulerToTimeBar2(5));
	}

	/// <summary>
	/// Polls every frame until newHPBarT exists, then checks rulerGO again, because two calls made
	/// before the bar appeared both start this coroutine.
	/// </summary>
	static IEnumerator DrawRulerToTimeBar2(int numOfPortion = 5)
	{
		while(true)
		{
			if(Labyrinth.newHPBarT != null)
				break;
			yield return new WaitForSeconds(0);
		}
		if(rulerGO != null)
			yield break;
		rulerGO = new GameObject();
		rulerGO.transform.parent = Labyrinth.newHPBarT;
		float startX = 0.37f;
		float endX = 3.8078f;
	
		// With 5 portions the span is split into steps of (3.8078 - 0.37) / 5 = 0.68756, and
		// markers are drawn for i = 1 to 4 only, so the first sits at x 1.05756 and no marker
		// lands on either end.
		float xPortion = (endX - startX) / numOfPortion;
		Material mat = new Material(ShaderLib.normalShader);
		mat.mainTexture = Resources.Load("BossResources/hpBarLine_T4_RGBA16") as Texture2D;
		for (int i = 1; i < numOfPortion; i++)
		{
			GameObject go = CreateRect.Create(0.013f,0.067f,mat);
			// World positions are set before parenting, so each marker keeps its place while
			// becoming a child of rulerGO.
			go.transform.position = new Vector3(startX + (i * xPortion),Labyrinth.newHPBarT.position.y - 0.13f,Labyrinth.newHPBarT.position.z - 1);
			go.transform.parent = rulerGO.transform;
		}
		
		// The ruler starts hidden and is registered with RestoreGameplay so it is destroyed along
		// with the other objects in that list.
		rulerGO.SetActive(false);
		RestoreGameplay.goDestroyWhenWhenDeactivate.Add(rulerGO);
	}
	
	
	/// <summary>
	/// Reference-counted by key: a key that is already present is ignored, and the block is built
	/// only when none exists yet.
	/// </summary>
	public static void AddTopPartBlock(object key)
	{
		if(keyOfTopPartBlock.IndexOf(key) != -1)
			return;
		keyOfTopPartBlock.Add(key);
		if(topPartBlockGO != null)
			return;
		GUILibObject.currentGUILayer = 10;
        // The button spans the full width and 0.44444 of the height from the bottom edge. With
        // more than 5 vertical lines it is raised by one puzzle width per extra line, e.g. 7 lines
        // raise it by 2 widths.
        GUILib.addButton(0, 0, 1, 0.44444f, null, null, null, null);
        if(Puzzle.vertLineCount > 5)
			GUILibObject.tmpT.position += new Vector3(0,(Puzzle.vertLineCount-5)*Puzzle.puzzleWorldWidth,0);
		Object.Destroy(GUILibObject.tmpGO.renderer);
        topPartBlockGO = GUILibObject.tmpGO;
	}

    /// <summary>
    /// An unknown key is ignored, so calling remove more often than add does no harm to the count.
    /// </summary>
    public static void RemoveTopPartBlock(object key)
    {
		if(keyOfTopPartBlock.IndexOf(key) == -1)
			return;
		keyOfTopPartBlock.Remove(key);
        // The block is destroyed once no key remains. Because Unity's equality check treats a
        // destroyed object as null, the next AddTopPartBlock builds a new one.
        if(keyOfTopPartBlock.Count == 0)
            Object.Destroy(topPartBlockGO);
    }
	
	
	
	/// <summary>
	/// Scans 30 gems counting down from index numOfPuzzleGem-1, keeping those of the given element
	/// that also pass the cannotBeChangedBySkill.isFalse check. A first pass counts the matches so
	/// the result array has the exact size, and a second pass fills it in descending index order.
	/// Returns null when includeCannotBeChanged is false.
	/// </summary>
	public static int[] GetGemIndexOfElement(int element,bool includeCannotBeChanged)
	{
		if(includeCannotBeChanged){
			int count = 0;
			for(int ii = Puzzle.numOfPuzzleGem-1,i = 0; i < 30; i++,ii--)
				if(Puzzle.instance.puzzleGems[ii].element == element && Puzzle.instance.puzzleGems[ii].cannotBeChangedBySkill.isFalse)
					count++;

			int[] result = new int[count];
			count = 0;
			for(int ii = Puzzle.numOfPuzzleGem-1,i = 0; i < 30; i++,ii--){
				if(Puzzle.instance.puzzleGems[ii].element == element && Puzzle.instance.puzzleGems[ii].cannotBeChangedBySkill.isFalse)
					result[count++] = ii;
			}
			return result;
		}
		return null;
	}
	
	/// <summary>
	/// Counts the distinct elements in the team, only over ids 1 to 6. An element of 0 is marked
	/// but never counted, so elements [2,2,5,0] give 2. An element above 6 would fall outside the
	/// seven-slot array.
	/// </summary>
	public static int GetNumOfPlayerElement()
	{
		bool[] activeElement = new bool[7];
		int counter = 0;
		for(int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
			activeElement[Labyrinth.LevelPlayerMonster[i].mData.mElement]= true;
		for(int i = 1;i <= 6;i++)
			if(activeElement[i])
				counter++;
		return counter;
	}
	
	#region Clear Skill
	/// <summary>
	/// Buffer shared between a ClearAllSkills call and the matching ReInitSkills, which nulls it
	/// when done; saveArrayCounter is the read or write cursor.
	/// </summary>
	private static int[] saveArray;
    private static int saveArrayCounter = 0;
	
	/// <summary>
	/// Renumbers arrayIndex so members not yet activated get consecutive numbers, while all
	/// activated members share one slot at the position of the first one. Flags [F,T,F,T,F] give
	/// indexes 0, skip, 2, unchanged, 3. The activated members keep their previous arrayIndex.
	/// </summary>
	private static void SetNewArrayIndexForPlayers(bool[] alreadyActivatedPlayerMonster)
	{
		bool firstActivatedPlayer = true;
		int index = 0;
		for(int i = 0;i < Labyrinth.LevelPlayerMonster.Count;i++)
		{
			if(!alreadyActivatedPlayerMonster[i])
			{
				Labyrinth.LevelPlayerMonster[i].arrayIndex = index++;
			}
			else if(firstActivatedPlayer)
			{
				firstActivatedPlayer = false;
				index++;
			}
		}
	}
	
	/// <summary>
	/// Puts every member's arrayIndex back to its position in the team list.
	/// </summary>
	private static void SetOriArrayIndexForPlayers(bool[] alreadyActivatedPlayerMonster)
	{
		for(int i = 0;i < Labyrinth.LevelPlayerMonster.Count;i++)
		{
			Labyrinth.LevelPlayerMonster[i].arrayIndex = i;
		}
	}
	
    /// <summary>
    /// Writes, in order: RestoreGameplay's data; for each enemy a status count, those statuses, its
    /// attribute and its trait (or 0); the on/off skill state; the player status count and
    /// statuses; the leader and helper passives; and every member's active skill.
    /// ReInitSkills(Card[], int[], int[]) reads the same order back, so both must change together.
    /// The 1500-int buffer bounds the total size.
    /// </summary>
    public static void ClearAllSkills(bool[] alreadyActivatedPlayerMonster)
    {
        //-------------------------- save & clear ----------------------
        saveArray = new int[1500];
        saveArrayCounter = 0;
		RestoreGameplay.FreeSave(saveArray,ref saveArrayCounter);
		for(int i = 0;i < Labyrinth.BattleZoneEnemy.Count;i++)
		{
	        // Statuses with no owner or an owner not yet activated are kept; the count is written
	        // first so the loader knows how many records follow, and both loops use the same test
	        // to stay in step.
	        int numStatusWithoutThePlayerStatus = 0;
			// The compacted numbering is active only around the status saves and is then restored.
			SetNewArrayIndexForPlayers(alreadyActivatedPlayerMonster);
	        for (int j = 0; j < Labyrinth.BattleZoneEnemy[i].myStatusCounter; j++)
	            if (Labyrinth.BattleZoneEnemy[i].myStatus[j]._playerMonsterInstance == null
					|| !alreadyActivatedPlayerMonster[Labyrinth.LevelPlayerMonster.IndexOf(Labyrinth.BattleZoneEnemy[i].myStatus[j]._playerMonsterInstance)])
	                numStatusWithoutThePlayerStatus++;
	        saveArray[saveArrayCounter++] = numStatusWithoutThePlayerStatus;
	        for (int j = 0; j < Labyrinth.BattleZoneEnemy[i].myStatusCounter; j++)
	            if (Labyrinth.BattleZoneEnemy[i].myStatus[j]._playerMonsterInstance == null
					|| !alreadyActivatedPlayerMonster[Labyrinth.LevelPlayerMonster.IndexOf(Labyrinth.BattleZoneEnemy[i].myStatus[j]._playerMonsterInstance)])
	                Labyrinth.BattleZoneEnemy[i].myStatus[j].Save(saveArray, ref saveArrayCounter);
			SetOriArrayIndexForPlayers(alreadyActivatedPlayerMonster);
	        if (Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
	            Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.Save(saveArray, ref saveArrayCounter);
	        if (Labyrinth.BattleZoneEnemy[i].trait != null)
	            Labyrinth.BattleZoneEnemy[i].trait.Save(saveArray, ref saveArrayCounter);
	        else
	            saveArray[saveArrayCounter++] = 0;
    	}
		SetNewArrayIndexForPlayers(alreadyActivatedPlayerMonster);
		OnOffActiveSkill.Save(saveArray, ref saveArrayCounter,alreadyActivatedPlayerMonster);
    	
		
		int numStatusWithoutThePlayerStatus2 = 0;
        for (int j = 0; j < Labyrinth.statusCounter; j++){
            if (Labyrinth.status[j]._playerMonsterInstance == null
				|| !alreadyActivatedPlayerMonster[Labyrinth.LevelPlayerMonster.IndexOf(Labyrinth.status[j]._playerMonsterInstance)])
                numStatusWithoutThePlayerStatus2++;
		}
        saveArray[saveArrayCounter++] = numStatusWithoutThePlayerStatus2;
        for (int j = 0; j < Labyrinth.statusCounter; j++)
            if (Labyrinth.status[j]._playerMonsterInstance == null
				|| !alreadyActivatedPlayerMonster[Labyrinth.LevelPlayerMonster.IndexOf(Labyrinth.status[j]._playerMonsterInstance)])
                Labyrinth.status[j].Save(saveArray, ref saveArrayCounter);
		SetOriArrayIndexForPlayers(alreadyActivatedPlayerMonster);	
		
		// If the member in slot 0 has been activated, the leader passive is dropped rather than
		// saved. The saved flags tell ReInitSkills whether passive data is present in the buffer.
		if(alreadyActivatedPlayerMonster[0])
			Labyrinth.leaderPassiveSkill = null;
        if (Labyrinth.leaderPassiveSkill != null)
        {
			savedLeaderPassiveSkill = true;
            Labyrinth.leaderPassiveSkill.Save(saveArray, ref saveArrayCounter);
        }
		else 
			savedLeaderPassiveSkill = false;
        if (Labyrinth.helperPassiveSkill != null)
        {
			savedHelperPassiveSkill = true;
            Labyrinth.helperPassiveSkill.Save(saveArray, ref saveArrayCounter);
        }
		else 
			savedHelperPassiveSkill = false;
        for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
            Labyrinth.LevelPlayerMonster[j].activeSkill.Save(saveArray, ref saveArrayCounter);
		
		
		// The teardown happens only after everything needed later is in the buffer.
		for(int i = 0;i < Labyrinth.BattleZoneEnemy.Count;i++)
		{
			Labyrinth.BattleZoneEnemy[i].DeActivateAllStatusWithIcon();
		}
		RestoreGameplay.EndAllSkills(false);
		// A fresh parent transform is set for effects that RestoreGameplay destroys on
		// deactivation.
		RestoreGameplay.skillEffectDestoryWhenDeactivateT = new GameObject().transform;
    }
	
	/// <summary>
	/// Written by ClearAllSkills(bool[]) and read by the matching ReInitSkills to know whether
	/// passive data was saved.
	/// </summary>
	static bool savedLeaderPassiveSkill, savedHelperPassiveSkill;
    /// <summary>
    /// Each override card's id is set to 100000 plus its position, so the third card gets 100002.
    /// Puzzle and Labyrinth are then reset, RestoreGameplay's block is read first to match the
    /// write order, and the team is rebuilt from the override cards with renderers disabled.
    /// </summary>
    public static void ReInitSkills(Card[] overrideTeamCardsExcludeHelper, int[] overridePic, int[] overrideCD)
    {
        for (int i = 0; i < overrideTeamCardsExcludeHelper.Length; i++)
            overrideTeamCardsExcludeHelper[i].cardId = 100000 + i;
        saveArrayCounter = 0;
		Puzzle.Reset();
		Labyrinth.Reset();
		RestoreGameplay.FreeLoad(saveArray,ref saveArrayCounter);
        Labyrinth.instance.ReadyPlayer(overrideTeamCardsExcludeHelper,overridePic);
		for(int i = 0;i < Labyrinth.LevelPlayerMonster.Count;i++){
			Labyrinth.LevelPlayerMonster[i].playerMonsterR.enabled = false;
			Labyrinth.LevelPlayerMonster[i].DisableOverrideSkillEffect();
        }
        // Enemy data is staged here first because statuses are re-added later through coroutines
        // and attributes must be recreated before their saved data is loaded.
        TmpEnemyInfo[] tmpEnemyInfo = new TmpEnemyInfo[Labyrinth.BattleZoneEnemy.Count];
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			tmpEnemyInfo[i] = tmpEnemyInfo[i] = new TmpEnemyInfo();
			tmpEnemyInfo[i].numOfStatus = saveArray[saveArrayCounter++];
			tmpEnemyInfo[i].enemyStatus = new EnemyStatus[tmpEnemyInfo[i].numOfStatus];
            for (int j = 0; j < tmpEnemyInfo[i].numOfStatus; j++)
                tmpEnemyInfo[i].enemyStatus[j] = (EnemyStatus)Status.restoreStatus[saveArray[saveArrayCounter++]](saveArray, ref saveArrayCounter);
			// Attribute and trait blocks are length-prefixed: a value of 3 at position p means
			// positions p+1 to p+3 are copied and the cursor ends at p+4. A zero leaves the field
			// null.
			if (saveArray[saveArrayCounter++] != 0)
			{
				tmpEnemyInfo[i].enemyAttribute = new int[saveArray[saveArrayCounter - 1]];
				tmpEnemyInfo[i].enemyAttribute = saveArray.Extract(saveArrayCounter, saveArray[saveArrayCounter-1]);
				saveArrayCounter += saveArray[saveArrayCounter-1];
			}
			if (saveArray[saveArrayCounter++] != 0)
			{
				tmpEnemyInfo[i].enemyTrait = new int[saveArray[saveArrayCounter - 1]];
				tmpEnemyInfo[i].enemyTrait = saveArray.Extract(saveArrayCounter, saveArray[saveArrayCounter-1]);
				saveArrayCounter += saveArray[saveArrayCounter-1];
			}
		}
		// The on/off skill state, then the player statuses, mirroring the order used when saving.
		OnOffActiveSkill.Load(saveArray, ref saveArrayCounter);
        int numPlayerStatus = saveArray[saveArrayCounter++];
        for (int i = 0; i < numPlayerStatus; i++)
            Labyrinth.instance.AddStatus((PlayerStatus)Status.restoreStatus[saveArray[saveArrayCounter++]](saveArray, ref saveArrayCounter),false);
		// A passive is loaded only if it exists again after the rebuild and data was saved for it.
		if(Labyrinth.leaderPassiveSkill != null && savedLeaderPassiveSkill)
            Labyrinth.leaderPassiveSkill.Load(saveArray, ref saveArrayCounter);
		if(Labyrinth.helperPassiveSkill != null && savedHelperPassiveSkill)
            Labyrinth.helperPassiveSkill.Load(saveArray, ref saveArrayCounter);
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
			// Members whose overrideCD is -1 are skipped. The others get their cooldown set before
			// their skill state loads, and a cooldown of 0 also triggers the ready effect.
			if(overrideCD[i] != -1){
	            Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound = overrideCD[i];
	            Labyrinth.LevelPlayerMonster[i].activeSkill.Load(saveArray, ref saveArrayCounter);
	            if (Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound == 0)
	                Labyrinth.LevelPlayerMonster[i].MakeCDZeroWithEffect();
			}
        }
        // Statuses are added through each enemy's DelayAddStatus coroutine, not immediately.
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
            for (int j = 0; j < tmpEnemyInfo[i].numOfStatus; j++)
                CoroutineControl.instance.StartCoroutine(Labyrinth.BattleZoneEnemy[i].DelayAddStatus(tmpEnemyInfo[i].enemyStatus[j]));
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			// Only enemies that still have an attribute get a fresh one from the factory for their
			// characteristic, and it is activated before its saved data is applied below.
			if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
			{
				Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)Labyrinth.BattleZoneEnemy[i].mData.mData.characteristic].Invoke();
				if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
                	Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.Activate(Labyrinth.BattleZoneEnemy[i]);
			}
		} 
		// Wave enemies with a characteristic whose index is no longer alive still get a fresh
		// attribute, applied through ActivateForOther.
		for(int i = 0; i < Game.runtimeData.currentWave.enemies.Count; i++)
		{
			if(Game.runtimeData.currentWave.enemies[i].characteristic != Enemy.Characteristic.None && !Labyrinth.haveThisIndexAlive(i))
				EnemyAttribute.initEnemyAttribute[(int)Game.runtimeData.currentWave.enemies[i].characteristic].Invoke().ActivateForOther();
		}
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
        {
            if (Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
                Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.Load(tmpEnemyInfo[i].enemyAttribute);

            if (tmpEnemyInfo[i].enemyTrait != null)
            {
                // The first value of a trait block selects the trait factory; the whole block is
                // then passed to Load.
                Labyrinth.BattleZoneEnemy[i].trait = EnemyTrait.initEnemyTrait[tmpEnemyInfo[i].enemyTrait[0]].Invoke();
                Labyrinth.BattleZoneEnemy[i].trait.Load(tmpEnemyInfo[i].enemyTrait, Labyrinth.BattleZoneEnemy[i]);
            }
        }

        // Skills tied to enemy appearance re-fire and RestoreGameplay raises its load events. The
        // buffer is then dropped, so each ReInitSkills needs its own earlier ClearAllSkills.
        ActivateSkillAfterEnemyAppearEvent();
		RestoreGameplay.FreeLoadEvent();
        saveArray = null;
    }
	

	/// <summary>
	/// Lighter variant that saves only RestoreGameplay's data, floor attributes and each enemy's
	/// attribute and trait into a 1000-int buffer, then performs the same teardown. It pairs with
	/// ReInitSkills(Card[]).
	/// </summary>
	public static void ClearAllSkills()
    {
        //-------------------------- save & clear ----------------------
        saveArray = new int[1000];
        saveArrayCounter = 0;
		RestoreGameplay.FreeSave(saveArray,ref saveArrayCounter);
		FloorAttributeController.SaveFloorAttribute(saveArray,ref saveArrayCounter);
		for(int i = 0;i < Labyrinth.BattleZoneEnemy.Count;i++)
		{
	        if (Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
	            Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.Save(saveArray, ref saveArrayCounter);
	        if (Labyrinth.BattleZoneEnemy[i].trait != null)
	            Labyrinth.BattleZoneEnemy[i].trait.Save(saveArray, ref saveArrayCounter);
	        else
	            saveArray[saveArrayCounter++] = 0;
    	}
				
		for(int i = 0;i < Labyrinth.BattleZoneEnemy.Count;i++)
		{
			Labyrinth.BattleZoneEnemy[i].DeActivateAllStatusWithIcon();
		}
		RestoreGameplay.EndAllSkills(false);
		RestoreGameplay.skillEffectDestoryWhenDeactivateT = new GameObject().transform;
    }
	
	/// <summary>
	/// Same card-id renumbering and reset as the three-argument overload, but the team is built
	/// with no picture override and before the buffer is read. RestoreGameplay's data and floor
	/// attributes are read first, in the order ClearAllSkills() wrote them.
	/// </summary>
	public static void ReInitSkills(Card[] overrideTeamCardsExcludeHelper)
    {
        for (int i = 0; i < overrideTeamCardsExcludeHelper.Length; i++)
            overrideTeamCardsExcludeHelper[i].cardId = 100000 + i;
        saveArrayCounter = 0;
		Puzzle.Reset();
		Labyrinth.Reset();
        Labyrinth.instance.ReadyPlayer(overrideTeamCardsExcludeHelper,null);
		RestoreGameplay.FreeLoad(saveArray,ref saveArrayCounter);
		FloorAttributeController.RestoreFloorAttribute(saveArray,ref saveArrayCounter);
        TmpEnemyInfo[] tmpEnemyInfo = new TmpEnemyInfo[Labyrinth.BattleZoneEnemy.Count];
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			tmpEnemyInfo[i] = tmpEnemyInfo[i] = new TmpEnemyInfo();
			// Same length-prefixed layout as in the other overload; the enemy blocks here contain
			// only an attribute and a trait, with no status count.
			if (saveArray[saveArrayCounter++] != 0)
			{
				tmpEnemyInfo[i].enemyAttribute = new int[saveArray[saveArrayCounter - 1]];
				tmpEnemyInfo[i].enemyAttribute = saveArray.Extract(saveArrayCounter, saveArray[saveArrayCounter-1]);
				saveArrayCounter += saveArray[saveArrayCounter-1];
			}
			if (saveArray[saveArrayCounter++] != 0)
			{
				tmpEnemyInfo[i].enemyTrait = new int[saveArray[saveArrayCounter - 1]];
				tmpEnemyInfo[i].enemyTrait = saveArray.Extract(saveArrayCounter, saveArray[saveArrayCounter-1]);
				saveArrayCounter += saveArray[saveArrayCounter-1];
			}
		}
		
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
		{
			if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
			{
				Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute = EnemyAttribute.initEnemyAttribute[(int)Labyrinth.BattleZoneEnemy[i].mData.mData.characteristic].Invoke();
				if(Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
                	Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.Activate(Labyrinth.BattleZoneEnemy[i]);
			}
		} 
		for(int i = 0; i < Game.runtimeData.currentWave.enemies.Count; i++)
		{
			if(Game.runtimeData.currentWave.enemies[i].characteristic != Enemy.Characteristic.None && !Labyrinth.haveThisIndexAlive(i))
				EnemyAttribute.initEnemyAttribute[(int)Game.runtimeData.currentWave.enemies[i].characteristic].Invoke().ActivateForOther();
		}
        for (int i = 0; i < Labyrinth.BattleZoneEnemy.Count; i++)
        {
            if (Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute != null)
                Labyrinth.BattleZoneEnemy[i].mData.enemyAttribute.Load(tmpEnemyInfo[i].enemyAttribute);

            if (tmpEnemyInfo[i].enemyTrait != null)
            {
                Labyrinth.BattleZoneEnemy[i].trait = EnemyTrait.initEnemyTrait[tmpEnemyInfo[i].enemyTrait[0]].Invoke();
                Labyrinth.BattleZoneEnemy[i].trait.Load(tmpEnemyInfo[i].enemyTrait, Labyrinth.BattleZoneEnemy[i]);
            }
        }

        ActivateSkillAfterEnemyAppearEvent();
		RestoreGameplay.FreeLoadEvent();
        saveArray = null;
    }
	#endregion
}
