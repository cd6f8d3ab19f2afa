/*
 * Defines the abstract base for passive skills held in the leader and helper slots on Labyrinth, a
 * table of delegates that build each concrete skill, and the static code that switches that pair
 * of skills off and on. DeactivatePassiveSkill and ReActivatePassiveSkill form a nestable pair
 * guarded by a shared counter. Reactivation goes through ConflictHandler, which can drop one of
 * the two skills when their group ids clash and records it in droppedPassiveSkill so the next
 * deactivation skips it. Skills in a non-Default group can ask AlreadyHaveThisGroupID, which keeps
 * per-group state in the static activeAndRepeat array, whether another skill already took the
 * shared effect. Both switching paths end by recomputing max HP.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Base of every passive skill: subclasses implement Activate and may override DeActivate, Save and
/// Load. The instance fields are per-skill settings read by ConflictHandler, the group checks and
/// name. The static members describe the one leader/helper pair held on Labyrinth, so they are
/// shared by every instance and every subclass.
/// </summary>
public abstract class PassiveSkill2: SkillInstance
{
    /// <summary>
    /// Ordering key used by ConflictHandler when both slots hold a skill: the larger value
    /// activates first, and on a tie the helper's skill runs before the leader's. Activation order
    /// decides which of two same-group skills is the first caller of AlreadyHaveThisGroupID(true),
    /// so changing this value can change which skill gets false there and which gets true.
    /// </summary>
    public int activatePSPriority;

    /// <summary>
    /// Conflict key. Default opts a skill out of both ConflictHandler's skip rule and the duplicate
    /// tracking in AlreadyHaveThisGroupID. Any other value is also cast to int and used as an index
    /// into activeAndRepeat, so it must stay below that array's length.
    /// </summary>
    public GroupId groupId;

    /// <summary>
    /// Extra classification tag that table entries can pass in, for example Count_Round on the
    /// GenericPS entries built around SC_NumTurnPassed_M; nothing in this class branches on it.
    /// </summary>
    public Type type;
    /// <summary>
    /// Number appended to the localization key in name. This class never assigns it, so a subclass
    /// that leaves it alone keeps the int default of 0 and reads the key LEADER_0.
    /// </summary>
    public int skillId;

    /// <summary>
    /// Per-group state for AlreadyHaveThisGroupID, indexed by (int)GroupId and shared by every
    /// instance. A slot holds 0, 1 or 2: how many same-group skills have passed the activate-side
    /// check without a matching deactivate-side check. The 20 slots cover every GroupId member
    /// before End, whose value is 20. A new member placed before End raises End to 21, and without
    /// a larger array its index here would throw IndexOutOfRangeException.
    /// </summary>
    public static int[] activeAndRepeat = new int[20];
    /// <summary>
    /// Nesting depth of DeactivatePassiveSkill calls not yet balanced by ReActivatePassiveSkill.
    /// Only the step from 0 to 1 turns the skills off, and only a step down to 0 or below turns
    /// them back on, so nested pause/resume pairs act as a single pair.
    /// </summary>
    public static int deActivatePassiveSkillCounter = 0;
    /// <summary>
    /// The skill that the last ConflictHandler.ActivatePassiveSkill call left inactive, or null.
    /// </summary>
    private static PassiveSkill2 droppedPassiveSkill = null;
    /// <summary>
    /// Turns off both slot skills once per outermost call. Each call must be paired with a later
    /// ReActivatePassiveSkill. Trace of Deactivate, Deactivate, ReActivate, ReActivate: the counter
    /// goes 1, 2, 1, 0, and only the first and the last calls touch the skills.
    /// </summary>
    public static void DeactivatePassiveSkill()
    {
        // The increment comes before the test so the depth is recorded even when this call does
        // nothing else; ReActivatePassiveSkill relies on that count to know when the outermost
        // level ends.
        deActivatePassiveSkillCounter++;
        // A depth above 1 means an outer call already turned the skills off, and running
        // DeActivate twice would reverse their effects twice.
        if (deActivatePassiveSkillCounter > 1)
            return;
        // Each slot is handled on its own, so a lone leader skill or a lone helper skill is still
        // turned off.
        if (Labyrinth.leaderPassiveSkill != null)
        {
            // ConflictHandler never activated the dropped skill, so running its DeActivate would
            // reverse effects that were never applied. The check compares references, so it
            // matches only the exact instance recorded in droppedPassiveSkill.
            if (Labyrinth.leaderPassiveSkill != droppedPassiveSkill)
                Labyrinth.leaderPassiveSkill.DeActivate(Labyrinth.playerLeader);
			// Runs whether or not this slot's skill was the dropped one, because it sits outside
			// the reference check above.
			UnDisplayPlayerFaceHint(Labyrinth.playerLeader);
        }


        // Same steps for the helper slot. Only one of the two slots can match droppedPassiveSkill,
        // because ConflictHandler drops at most one skill per call.
        if (Labyrinth.helperPassiveSkill != null)
        {
            // Skipped for the helper's skill when ConflictHandler left it inactive, which is the
            // usual outcome of the skip list and of a pair whose first group belongs to the
            // leader.
            if (Labyrinth.helperPassiveSkill != droppedPassiveSkill)
                Labyrinth.helperPassiveSkill.DeActivate(Labyrinth.playerHelper);
			// Cleared for the helper monster even when its skill was dropped, mirroring the leader
			// branch.
			UnDisplayPlayerFaceHint(Labyrinth.playerHelper);
        }
        // Runs once after both slots are off, so max HP is recomputed with neither passive skill
        // in force.
        PlayerData.ReInitMaxHP();
    }

    /// <summary>
    /// Undoes one DeactivatePassiveSkill level. Once the depth falls to zero or below, the slot
    /// skills are activated again through ConflictHandler, so the skip and priority rules apply
    /// each time the pair comes back on.
    /// </summary>
    public static void ReActivatePassiveSkill()
    {
        // The decrement comes before the test, mirroring the increment in DeactivatePassiveSkill.
        deActivatePassiveSkillCounter--;
        // A positive remainder means an outer deactivation is still in force, so the skills must
        // stay off; a value of zero or below goes on to reactivate.
        if (deActivatePassiveSkillCounter>0)
            return;
        // This path goes through ConflictHandler, with its priority ordering and group clash check.
        ConflictHandler.ActivatePassiveSkill(Labyrinth.leaderPassiveSkill, Labyrinth.helperPassiveSkill, Labyrinth.playerLeader, Labyrinth.playerHelper);
        // Runs after reactivation, so max HP is recomputed with whichever skills ConflictHandler
        // actually turned back on, which may be only one of the two.
        PlayerData.ReInitMaxHP();
    }

    /// <summary>
    /// Factory table. Each entry is a lambda that builds a new skill object each time it is
    /// invoked, so two callers of the same entry never share one instance or its state. Position is
    /// the only key: inserting or removing an entry shifts the index of every later entry. The
    /// first entry and four later entries return null, and several positions build skills with
    /// identical arguments. MultiPassiveSkill entries wrap child skills whose group ids
    /// AlreadyHaveThisGroupID reads. GenericPS entries combine SkillCondition and SkillOutcome
    /// objects, and the twoGemCanCombo groups they pass feed ConflictHandler's rules.
    /// </summary>
    public static PassiveSkillDelegate[] initPassiveSkill = new PassiveSkillDelegate[]{
        () => { return null; },

        () => { return new AddSpecificElementDamage(1, 1.5f, -1); },
        () => { return new AddSpecificElementDamage(1, 2f, -1); },

        () => { return new AddSpecificElementDamage(2, 1.5f, -1); },
        () => { return new AddSpecificElementDamage(2, 2f, -1); },

        () => { return new AddSpecificElementDamage(3, 1.5f, -1); },
        () => { return new AddSpecificElementDamage(3, 2f, -1); },

        () => { return new AddSpecificElementDamage(4, 1.5f, -1); },
        () => { return new AddSpecificElementDamage(4, 2f, -1); },

        () => { return new AddSpecificElementDamage(5, 1.5f, -1); },
        () => { return new AddSpecificElementDamage(5, 2f, -1); },

        () => { return new ReduceSpecificElementDamage(1, 0.7f); },
        () => { return new ReduceSpecificElementDamage(1, 0.5f); },
        () => { return new ReduceSpecificElementDamage(2, 0.7f); },
        () => { return new ReduceSpecificElementDamage(2, 0.5f); },
        () => { return new ReduceSpecificElementDamage(3, 0.7f); },
        () => { return new ReduceSpecificElementDamage(3, 0.5f); },
        () => { return new ReduceSpecificElementDamage(4, 0.7f); },
        () => { return new ReduceSpecificElementDamage(4, 0.5f); },
        () => { return new ReduceSpecificElementDamage(5, 0.7f); },
        () => { return new ReduceSpecificElementDamage(5, 0.5f); },

        () => { return new AugmentOppositeElementDamage(1, 2.5f); },
        () => { return new AugmentOppositeElementDamage(1, 3f); },
        () => { return new AugmentOppositeElementDamage(2, 2.5f); },
        () => { return new AugmentOppositeElementDamage(2, 3f); },
        () => { return new AugmentOppositeElementDamage(3, 2.5f); },
        () => { return new AugmentOppositeElementDamage(3, 3f); },
        () => { return new AugmentOppositeElementDamage(4, 2.5f); },
        () => { return new AugmentOppositeElementDamage(4, 3f); },
        () => { return new AugmentOppositeElementDamage(5, 2.5f); },
        () => { return new AugmentOppositeElementDamage(5, 3f); },
        () => { return new IncreaseSpecificRaceDamage(1, 1.5f, -1f); },
        () => { return new IncreaseHPBasedOnRace(1, 2.5f); },
        () => { return new IncreaseSpecificRaceDamage(2, 1.5f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(2, 2f, -1f); },
        () => { return new IncreaseHPBasedOnRace(2, 2f); },
        () => { return new IncreaseRecoverBasedOnRace(2, 2f); },
        () => { return new IncreaseSpecificRaceDamage(3, 1.5f, -1f); },

        () => { return new IncreaseSpecificRaceDamage(6, 1.5f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(4, 1.5f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(4, 2f, -1f); },

        () => { return new IncreaseSpecificRaceDamage(4, 5, 2f); },

        () => { return new IncreaseSpecificRaceDamage(2, 3, 2.5f); },

        () => { return new DecreaseDamageAccordingToHPV2(0.65f); },
        () => { return new IncreaseRecoverAttack(1.5f); },

        () => { return new AugmentDamageWhenSingleEnemy(2.5f); },
        () => { return new IncreaseAttackAccordingToHP(0.3f, 2.5f); },

        () => { return new MustDropLv2GemV2(4, 1, true); },
        () => { return new MustDropLv2GemV2(4, 2, true); },
        () => { return new MustDropLv2GemV2(4, 3, true); },
        () => { return new MustDropLv2GemV2(4, 4, true); },
        () => { return new MustDropLv2GemV2(4, 5, true); },

        () => { return new AddExtraFullAttack(1f, true, true); },
        () => { return new AddExtraFullAttack(3f, true, true); },
        () => { return new AddExtraFullAttack(5f, true, true); },

        () => { return new HealEveryTurn(1f); },
        () => { return new HealEveryTurn(3f); },

        () => { return new AugmentComboEffect(0.25f); },
        () => { return new AugmentComboEffect(0.75f); },

        () => { return new RetributeOne(1, 2f); },
        () => { return new RecoverWhenAttacked(0.3f); },
        () => { return new RetributeAll(4, 1f); },
        () => { return new RetributeAll(5, 1f); },
        () => { return new CanSurviveWhenHPOver(0.7f); },
        () => { return new CanSurviveWhenHPOver(0.5f); },
        () => { return new ElementAlsoActAsHeart(1); },
        () => { return new ElementAlsoActAsHeart(2); },
        () => { return new ElementAlsoActAsHeart(3); },
        () => { return new ExtraFullAttackBasedOnEnemyHP(1f, 0.4f); },
        () => { return new ExtraFullAttackBasedOnEnemyHP(3f, 0.4f); },
        () => { return new ExtraFullAttackBasedOnEnemyHP(6f, 0.4f); },
        () => { return new CriticalHit(0.25f, 5f); },
        () => { return new CriticalHit(0.3f, 5f); },
        () => { return new IncreaseSpecificRaceDamage(2, 2.5f, -1f); },
        () => { return new IncreaseHPBasedOnRace(2, 2.5f); },
        () => { return new IncreaseRecoverBasedOnRace(2, 2.5f); },
        () => { return new IncreaseRecoverAttackBaseOnRace(3, 2f); },
        () => { return new IncreaseSpecificRaceDamage(4, 2.5f, -1f); },
        () => { return new ElementAlsoActAsHeart(4); },
        () => { return new ElementAlsoActAsHeart(5); },
        () => { return new RetributeOpposite(2f); },
        () => { return new AugmentComboEffect(0.65f); },
        () => { return new DecreaseDamageAccordingToHPV2(0.6f); },
        () => { return new MustDropLv2GemV2(3, 1, true); },
        () => { return new MustDropLv2GemV2(3, 2, true); },
        () => { return new MustDropLv2GemV2(3, 3, true); },
        () => { return new MustDropLv2GemV2(3, 4, true); },
        () => { return new MustDropLv2GemV2(3, 5, true); },
        () => { return new IncreaseRecoverBasedOnRace(3, 1.5f); },
        () => { return new IncreaseHPBasedOnRace(3, 1.5f); },
        () => { return new IncreaseRecoverBasedOnRace(3, 2f); },
        () => { return new IncreaseHPBasedOnRace(3, 2f); },
        () => { return new IncreaseSpecificRaceDamage(3, 2f, -1f); },
        () => { return new IncreaseAttackFixedRecoverBasedOnRace(4, 1.5f, 120); },
        () => { return new IncreaseAttackFixedRecoverBasedOnRace(4, 2f, 150); },
        () => { return new CriticalHit(0.3f, 6f); },
        () => { return new CriticalHit(0.3f, 6f, true); },
        () => { return new DecreaseTimeAddAttack(0.5f, 2.5f, 1.5f); },
        () => { return new LowerHPHigherAttakPS(6f); },
        () => { return new LowerHPHigherAttakPS(8f); },


        () => { return new AddSpecificElementDamage(1, 2.5f, -1); },
        () => { return new IncreaseRecoverBasedOnElement(1, 1.5f); },
        () => { return new IncreaseRecoverBasedOnElement(1, 2f); },
        () => { return new IncreaseRecoverBasedOnElement(1, 2.5f); },
        () => { return new IncreaseHPBasedOnElement(1, 1.5f); },
        () => { return new IncreaseHPBasedOnElement(1, 2f); },

        () => { return new AddSpecificElementDamage(2, 2.5f, -1); },
        () => { return new IncreaseRecoverBasedOnElement(2, 1.5f); },
        () => { return new IncreaseRecoverBasedOnElement(2, 2f); },
        () => { return new IncreaseRecoverBasedOnElement(2, 2.5f); },
        () => { return new IncreaseHPBasedOnElement(2, 1.5f); },
        () => { return new IncreaseHPBasedOnElement(2, 2f); },

        () => { return new AddSpecificElementDamage(3, 2.5f, -1); },
        () => { return new IncreaseRecoverBasedOnElement(3, 1.5f); },
        () => { return new IncreaseRecoverBasedOnElement(3, 2f); },
        () => { return new IncreaseRecoverBasedOnElement(3, 2.5f); },
        () => { return new IncreaseHPBasedOnElement(3, 1.5f); },
        () => { return new IncreaseHPBasedOnElement(3, 2f); },

        () => { return new AddSpecificElementDamage(4, 2.5f, -1); },
        () => { return new IncreaseRecoverBasedOnElement(4, 1.5f); },
        () => { return new IncreaseRecoverBasedOnElement(4, 2f); },
        () => { return new IncreaseRecoverBasedOnElement(4, 2.5f); },
        () => { return new IncreaseHPBasedOnElement(4, 1.5f); },
        () => { return new IncreaseHPBasedOnElement(4, 2f); },

        () => { return new AddSpecificElementDamage(5, 2.5f, -1); },
        () => { return new IncreaseRecoverBasedOnElement(5, 1.5f); },
        () => { return new IncreaseRecoverBasedOnElement(5, 2f); },
        () => { return new IncreaseRecoverBasedOnElement(5, 2.5f); },
        () => { return new IncreaseHPBasedOnElement(5, 1.5f); },
        () => { return new IncreaseHPBasedOnElement(5, 2f); },

        () => { return new IncreaseSpecificRaceDamage(1, 2f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(1, 2.5f, -1f); },
        () => { return new IncreaseHPBasedOnRace(1, 1.5f); },
        () => { return new IncreaseHPBasedOnRace(1, 2f); },
        () => { return new IncreaseRecoverBasedOnRace(1, 1.5f); },
        () => { return new IncreaseRecoverBasedOnRace(1, 2f); },
        () => { return new IncreaseRecoverBasedOnRace(1, 2.5f); },

        () => { return new IncreaseRecoverBasedOnRace(3, 2.5f); },
        () => { return new IncreaseHPBasedOnRace(3, 2.5f); },
        () => { return new IncreaseSpecificRaceDamage(3, 2.5f, -1f); },
        () => { return new IncreaseRecoverBasedOnRace(2, 1.5f); },
        () => { return new IncreaseHPBasedOnRace(2, 1.5f); },
        () => { return new IncreaseRecoverBasedOnRace(4, 1.5f); },
        () => { return new IncreaseRecoverBasedOnRace(4, 2f); },
        () => { return new IncreaseRecoverBasedOnRace(4, 2.5f); },
        () => { return new IncreaseHPBasedOnRace(4, 1.5f); },
        () => { return new IncreaseHPBasedOnRace(4, 2f); },
        () => { return new IncreaseHPBasedOnRace(4, 2.5f); },
        () => { return new IncreaseSpecificRaceDamage(5, 1.5f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(5, 2f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(5, 2.5f, -1f); },
        () => { return new IncreaseRecoverBasedOnRace(5, 1.5f); },
        () => { return new IncreaseRecoverBasedOnRace(5, 2f); },
        () => { return new IncreaseRecoverBasedOnRace(5, 2.5f); },
        () => { return new IncreaseHPBasedOnRace(5, 1.5f); },
        () => { return new IncreaseHPBasedOnRace(5, 2f); },
        () => { return new IncreaseHPBasedOnRace(5, 2.5f); },

        () => { return new IncreaseSpecificRaceDamage(4, 5, 1.5f); },
        () => { return new IncreaseSpecificRaceDamage(4, 5, 2.5f); },
        () => { return new IncreaseRecoverAttackOn2Race(3, 99999, 1.5f); },
        () => { return new IncreaseRecoverAttackOn2Race(3, 99999, 2.5f); },

        () => { return new IncreaseRecoverAttack(2f); },
		() => { return new IncreaseSpecificRaceDamage(8, 1.5f, -1f); },
		() => { return new IncreaseSpecificRaceDamage(8, 2f, -1f); },
        () => { return new IncreaseSpecificRaceDamage(8, 2.5f, -1f); },
		() => { return new IncreaseRecoverBasedOnRace(8, 1.5f); },
		() => { return new IncreaseRecoverBasedOnRace(8, 2f); },
		() => { return new IncreaseRecoverBasedOnRace(8, 2.5f); },
		() => { return new IncreaseHPBasedOnRace(8, 1.5f); },
		() => { return new IncreaseHPBasedOnRace(8, 2f); },
		() => { return new IncreaseHPBasedOnRace(8, 2.5f); },
		() => { return new IncreaseRecoverAttackOnElement(1, 1.5f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(2, 1.5f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(3, 1.5f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(4, 1.5f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(5, 1.5f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(1, 2f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(2, 2f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(3, 2f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(4, 2f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnElement(5, 2f, 1.5f); },
		
		() => { return new IncreaseDamageBasedOnHPAndElement(2.5f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(2.5f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(2.5f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(2.5f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(2.5f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1.5f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1.5f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1.5f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1.5f); },
		() => { return new IncreaseDamageBasedOnHPAndElement(3f, 1.5f); },
		() => { return new IncreaseAttackAccordingToHP(0.2f, 3f); },
		() => { return new IncreaseHpAttackOnRace(8, 1.5f, 1.5f); },
		() => { return new IncreaseHpAttackOnRace(8, 2f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnRace(8, 1.5f, 1.5f); },
		() => { return new IncreaseRecoverAttackOnRace(8, 2f, 1.5f); },
		
		() => { return new AugmentComboEffect(0.5f); },
		() => { return new MustDropLv2GemV2(3, 1, false); },
		() => { return new MustDropLv2GemV2(3, 2, false); },
		() => { return new MustDropLv2GemV2(3, 3, false); },
		() => { return new MustDropLv2GemV2(3, 4, false); },
		() => { return new MustDropLv2GemV2(3, 5, false); },
		() => { return new MustDropLv2GemV2(4, 1, false); },
		() => { return new MustDropLv2GemV2(4, 2, false); },
		() => { return new MustDropLv2GemV2(4, 3, false); },
		() => { return new MustDropLv2GemV2(4, 4, false); },
		() => { return new MustDropLv2GemV2(4, 5, false); },
		
		() => { return new DecreaseTimeAddAttack(0.5f, 2.5f, 1.75f); },
		() => { return new AddGodAttackAndAllDefence(5, 1.5f, 0.7f); },
		() => { return new AddGodAttackAndAllDefence(5, 1.5f, 0.85f); },
		() => { return new AddDropSpecificElementChanceAndAttack(1, 1.5f, 3); },
		() => { return new AddDropSpecificElementChanceAndAttack(2, 1.5f, 3); },
		() => { return new AddDropSpecificElementChanceAndAttack(3, 1.5f, 3); },
		() => { return new AddDropSpecificElementChanceAndAttack(4, 1.5f, 3); },
		() => { return new AddDropSpecificElementChanceAndAttack(5, 1.5f, 3); },

		() => { return new HealEveryTurn(5f); },

		() => { return new LessBloodMoreAttackLinear(2.5f, 0.2f, false); },
		() => { return new LessBloodMoreAttackLinear(3f, 0.25f, false); },
		() => { return new IncreaseRecoverAttackOnRace(5, 2f, 1.5f); },
		()=>{return new IncreaseConstantHpAttackOnRace(5,2,500,GroupId.IncreaseConstantHpAttackOnRace);},
		() => { return new IncreaseAbility(new int[] { 8 }, null, 1.5f, 1.5f, 1.5f); },
		() =>{return new Element1AlsoActAsElement2(new int[] {5},new int[] {4},0.5f,GroupId.Default);},
		() =>{return new Element1AlsoActAsElement2(new int[] {5},new int[] {4},1f,GroupId.Default);},
		() =>{return new Element1AlsoActAsElement2(new int[] {4,5},new int[] {2},0.5f,GroupId.Default);},
		() =>{return new Element1AlsoActAsElement2(new int[] {4,5},new int[] {2},1f,GroupId.Default);},
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{1},0.5f,GroupId.Default),new AddSpecificElementDamage(1,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{2},0.5f,GroupId.Default),new AddSpecificElementDamage(2,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{3},0.5f,GroupId.Default),new AddSpecificElementDamage(3,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{4},0.5f,GroupId.Default),new AddSpecificElementDamage(4,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{5},0.5f,GroupId.Default),new AddSpecificElementDamage(5,1.5f,-1),}); },
		
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{1},0.5f,GroupId.Default),new AddSpecificElementDamage(1,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{2},0.5f,GroupId.Default),new AddSpecificElementDamage(2,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{3},0.5f,GroupId.Default),new AddSpecificElementDamage(3,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{4},0.5f,GroupId.Default),new AddSpecificElementDamage(4,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{5},0.5f,GroupId.Default),new AddSpecificElementDamage(5,1.5f,-1),}); },
		
		() => { return new IncreaseConstantAttackByTypeAndAttackOnRace(5,2f,50,GroupId.IncreaseConstantAttackByTypeAndAttackOnRace,true); },
		() => { return new IncreaseRecoverAttackOnRace(8, 1.5f, 2f); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(1,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(2,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(3,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(4,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(5,0.7f)}); },
		
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(1,0.7f),new ReduceSpecificElementDamage(2,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(2,0.7f),new ReduceSpecificElementDamage(3,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(3,0.7f),new ReduceSpecificElementDamage(1,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(4,0.7f),new ReduceSpecificElementDamage(1,0.7f)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseAbility(null, new int[] { 1, 2, 3, 4, 5 }, 1.5f, 1f, 1f),new ReduceSpecificElementDamage(5,0.7f),new ReduceSpecificElementDamage(3,0.7f)}); },
		() =>{return new Element1AlsoActAsElement2(new int[] {6},new int[] {1,2,3,4,5},1f,GroupId.Default);},
		() =>{return new Element1AlsoActAsElement2(new int[] {6},new int[] {1,2,3,4,5},1.2f,GroupId.Default);},

		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{1},0.75f,GroupId.Default),new AddSpecificElementDamage(1,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{2},0.75f,GroupId.Default),new AddSpecificElementDamage(2,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{3},0.75f,GroupId.Default),new AddSpecificElementDamage(3,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{4},0.75f,GroupId.Default),new AddSpecificElementDamage(4,1.5f,-1),}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new Element1AlsoActAsElement2(new int[]{6},new int[]{5},0.75f,GroupId.Default),new AddSpecificElementDamage(5,1.5f,-1),}); },

		() => { return new IncreaseAttackIfHighGemNum(5, 3f, true,true,-1,false,-1); },
		() => { return new IncreaseAttackIfHighGemNum(5, 3f, true,true,-1,false,-1); },
		() => { return new IncreaseAttackIfHighGemNum(5, 3f, true,true,-1,false,-1); },
		() => { return new IncreaseAttackIfHighGemNum(5, 3f, true,true,-1,false,-1); },
		() => { return new IncreaseAttackIfHighGemNum(5, 3f, true,true,-1,false,-1); },
		
		() => { return new IncreaseAttackIfHighGemNum(6, 3f, false,true,4,false,1.5f); },
		() => { return new IncreaseAttackIfHighGemNum(6, 3f, false,false,4,false,1.5f); },
		() => { return new IncreaseAttackIfHighGemNum(7, 3.5f, false,true,-1,false,-1); },
		() => { return new NoAttackAddDamage(new int[] { 1, 3, 4, 5 },GroupId.NoAttackAddDamage); },
        
		() => { return new DamageUpByRaceHP(4, 0.5f, 3f); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseSpecificRaceDamage(4,1.5f,-1), new RecoverHpByDamageRace(4,0.03f,0.5f,false,true)}); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[]{ new IncreaseSpecificRaceDamage(4,2f,-1), new RecoverHpByDamageRace(4,0.03f,0.5f,false,true)}); },
		() => { return new PowerUpIfHadnotAttack(2f,GroupId.PowerUpIfHadnotAttack); },
		() => { return new CriticalHitByCombo(0.3f, 0.05f, 5f, true, 0.45f, 0.15f); },

		() => { return new IncreaseRecoverAttackBaseOnRace(5, 1.5f); },
		
		() => { return new IncreaseAbility(new int[] { 5 }, null, 1.5f, 1.5f, 1.5f); },
		() => { return new AddMoveGemTimeAndAttack(2f, 1f, GroupId.AddMoveGemTimeAndAttack); },
		() => { return new AddMoveGemTimeAndAttack(2f, 1.5f, GroupId.AddMoveGemTimeAndAttack); },

		() => { return new IncreaseAttackIfHighGemNum(6, 3f, false, true, 4,true,-1f); },
		() => { return new IncreaseAttackIfHighGemNum(6, 3f, false, false, 4, true, -1f); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 1.5f, -1), new RecoverHpByDamageRace(4, 0.03f, 0.5f, true, true) }); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 2f, -1), new RecoverHpByDamageRace(4, 0.03f, 0.5f, true, true) }); },
		() => { return new IncreaseAttackIfHighGemNum(6, 3f, false, true, 4, false, 1f); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 1.5f, -1), new RecoverHpByDamageRace(4, 0.04f, 0.5f, true, false) }); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 2f, -1), new RecoverHpByDamageRace(4, 0.04f, 0.5f, true, false) }); },

		() => { return new AddAttack_moveGemTime(1f, 3f); },
		() => { return new AddAttack_moveGemTime(1.5f, 3f); },
		() => { return new EmptyPassiveSkill(); },
		() => { return new EmptyPassiveSkill(); },
		() => { return new EmptyPassiveSkill(); },

		() => { return new IncreaseAbility(new int[] { 2 }, null, 2.5f, 1f, 1.5f); },

		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 2f, -1), new RecoverHpByDamageRace(4, 0.05f, 0.5f, false, false) }); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 2f, -1), new RecoverHpByDamageRace(4, 0.08f, 0.5f, false, false) }); },
		() => { return new IncreaseAbility(new int[] { 2 }, null, 2f, 1f, 1.5f); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 1.5f, -1), new RecoverHpByDamageRace(4, 0.05f, 0.5f, false, false) }); },
		() => { return new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 1.5f, -1), new RecoverHpByDamageRace(4, 0.08f, 0.5f, false, false) }); },

        () => new GenericPS(new SO_ChangeEatGemMinNum(-1, -1, -1, 0, 0, 0), effectGroupID : GroupId.twoGemCanComboThreePiece),
        () => new GenericPS(new SO_ChangeEatGemMinNum(-1), effectGroupID: GroupId.twoGemCanComboOnePiece),

            () => new GenericPS(new SO_ChangeEatGemMinNum(0, -1), effectGroupID: GroupId.twoGemCanComboOnePiece),
            () => new GenericPS(new SO_ChangeEatGemMinNum(0, 0, -1), effectGroupID: GroupId.twoGemCanComboOnePiece),

			() => new GenericPS(new SO_ChangeEatGemMinNum(-1,0,0,0,0,-1), effectGroupID: GroupId.twoGemCanComboOnePiece),
			() => new GenericPS(new SO_ChangeEatGemMinNum(0,-1,0,0,0,-1), effectGroupID: GroupId.twoGemCanComboOnePiece),
			() => new GenericPS(new SO_ChangeEatGemMinNum(0,0,-1,0,0,-1), effectGroupID: GroupId.twoGemCanComboOnePiece),

			() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(-1),
			new SO_AugmentComboEffect(new float[]{0,0,0,0,0, 
				0.1f,0.1f,0.1f,0.1f,0.1f,
				0.2f,0.2f,0.2f,0.2f,0.2f,
				0.3f,0.3f,0.3f,0.3f,0.3f,
				0.4f,0.4f,0.4f,0.4f,0.4f,
				0.5f,}
				) }, effectGroupID: GroupId.twoGemCanComboOnePiece
			),

			() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(0,-1),
			new SO_AugmentComboEffect(new float[]{0,0,0,0,0, 
				0.1f,0.1f,0.1f,0.1f,0.1f,
				0.2f,0.2f,0.2f,0.2f,0.2f,
				0.3f,0.3f,0.3f,0.3f,0.3f,
				0.4f,0.4f,0.4f,0.4f,0.4f,
				0.5f,}
				) }, effectGroupID: GroupId.twoGemCanComboOnePiece
			),

			() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(0,0,-1),
			new SO_AugmentComboEffect(new float[]{0,0,0,0,0, 
				0.1f,0.1f,0.1f,0.1f,0.1f,
				0.2f,0.2f,0.2f,0.2f,0.2f,
				0.3f,0.3f,0.3f,0.3f,0.3f,
				0.4f,0.4f,0.4f,0.4f,0.4f,
				0.5f,}
				) }, effectGroupID: GroupId.twoGemCanComboOnePiece
			),

			() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(-1,0,0,0,0,-1),
			new SO_AugmentComboEffect(new float[]{0,0,0,0,0, 
				0.1f,0.1f,0.1f,0.1f,0.1f,
				0.2f,0.2f,0.2f,0.2f,0.2f,
				0.3f,0.3f,0.3f,0.3f,0.3f,
				0.4f,0.4f,0.4f,0.4f,0.4f,
				0.5f,}
				) }, effectGroupID: GroupId.twoGemCanComboOnePiece
			),
			() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(0,-1,0,0,0,-1),
			new SO_AugmentComboEffect(new float[]{0,0,0,0,0, 
				0.1f,0.1f,0.1f,0.1f,0.1f,
				0.2f,0.2f,0.2f,0.2f,0.2f,
				0.3f,0.3f,0.3f,0.3f,0.3f,
				0.4f,0.4f,0.4f,0.4f,0.4f,
				0.5f,}
				) }, effectGroupID: GroupId.twoGemCanComboOnePiece
			),
			() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(0,0,-1,0,0,-1),
			new SO_AugmentComboEffect(new float[]{0,0,0,0,0, 
				0.1f,0.1f,0.1f,0.1f,0.1f,
				0.2f,0.2f,0.2f,0.2f,0.2f,
				0.3f,0.3f,0.3f,0.3f,0.3f,
				0.4f,0.4f,0.4f,0.4f,0.4f,
				0.5f,}
				) }, effectGroupID: GroupId.twoGemCanComboOnePiece
			),

		() => new GenericPS(new SkillOutcome[] {
				new SO_GemMatchToAnotherGem(1,new int[] { 6 },false),
				new SO_GemMatchToAnotherGem(2,new int[] { 6 },false),
				new SO_GemMatchToAnotherGem(3,new int[] { 6 },false),
				new SO_GemMatchToAnotherGem(4,new int[] { 6 },false),
				new SO_GemMatchToAnotherGem(5,new int[] { 6 },false)
				}),
		() => new GenericPS(
				null,
				new SO_GemMatchToAnotherGem(1,new int[] { 6 },false),
				new SC_HaveEatenFakeGem(),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 2f, 1f, 1f)
				),
		() => new GenericPS(
				null,
				new SO_GemMatchToAnotherGem(2,new int[] { 6 },false),
				new SC_HaveEatenFakeGem(),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 2f, 1f, 1f)
				),
		() => new GenericPS(
				null,
				new SO_GemMatchToAnotherGem(3,new int[] { 6 },false),
				new SC_HaveEatenFakeGem(),
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 2f, 1f, 1f)
				),
		() => new GenericPS(new SkillOutcome[] {
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 2f, 1f, 1f),
				new SO_FullAttackGEmAmountDown(4,4)
				}),

		() => new GenericPS(new SkillOutcome[] {
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 2f, 1f, 1f),
				new SO_FullAttackGEmAmountDown(5,4)
				}),
		() => new GenericPS(
				null,
				new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[] { 4 }, 2f, 1f, 1f) ,
				new SC_NumComboAte(3,true,true,false) ,
				new SO_HealEachTurn(2000)),

		() => new GenericPS(
				new SC_NumTurnPassed_M(12,false,false,1),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 5f, 1f, 1f) ,
				 type:Type.Count_Round),
		() => new AlterAttackEachRound( 5f,  -0.2f,  1f ),

		() => new GenericPS(
				new SC_NumTurnPassed_M(10,false,false,1),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3f, 1f, 1f) ,
				 type:Type.Count_Round),

		() => new AlterAttackEachRound( 3f,  -0.2f,  1f ),

		() => new GenericPS(
				new SC_NumTurnPassed_M(10,false,false,1),
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3.5f, 1f, 1f) ,
				type:Type.Count_Round),
		() => new AlterAttackEachRound( 3.5f,  -0.2f,  1f ),
		() => new AlterAttackEachRound( 5f,  -0.3f,  2f ),
		
		() => new MoveGemMinusAttack_PS( 3f,  0.2f,  5),
		() => new AddElementAttackEachTurn_PS(1, 2.4f,  0.2f ),
		() => new AddElementAttackEachTurn_PS(2, 2.4f,  0.2f ),
		() => new AddElementAttackEachTurn_PS(3, 2.4f,  0.2f ),
		() => new AddElementAttackEachTurn_PS(4, 2.4f,  0.2f ),
		() => new AddElementAttackEachTurn_PS(5, 2.4f,  0.2f ),

		() => new AddElementAttackBaseOnNumGemAte_PS(1, 15, 0.1f,  5,1 ),
		() => new AddElementAttackBaseOnNumGemAte_PS(2, 15, 0.1f,  5,1 ),
		() => new AddElementAttackBaseOnNumGemAte_PS(3, 15, 0.1f,  5,1 ),
		() => new AddElementAttackBaseOnNumGemAte_PS(4, 15, 0.1f,  5,1 ),
		() => new AddElementAttackBaseOnNumGemAte_PS(5, 15, 0.1f,  5,1 ),

		() => new DecreaseTimeAddAttackV2( 0.4f,  3f,  0.3f ),
		
		() => new BetterElementAttackUPPS(1, 1.5f,  3f ),
		() => new BetterElementAttackUPPS(2, 1.5f,  3f ),
		() => new BetterElementAttackUPPS(3, 1.5f,  3f ),
		() => new BetterElementAttackUPPS(4, 1.5f,  3f ),
		() => new BetterElementAttackUPPS(5, 1.5f,  3f ),

		() => new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[] { 1,3 }, 2.5f, 1f, 1f)),
		() => new AddElementAttackIfContinueEatGem(4,0.5f,1,2),
		() => new AddElementAttackIfContinueEatGem(4,0.5f,2,2),
		() => new AddElementAttackIfContinueEatGem(4,0.5f,3,2),
		() => new AddElementAttackIfContinueEatGem(4,0.5f,4,2),
		() => new AddElementAttackIfContinueEatGem(4,0.5f,5,2),
	
		() => new EmptyPassiveSkill(),
		() => new EmptyPassiveSkill(),

      () => new MoveGemManyTimes(2),
      () => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAbility(new int[] { 4 }, null, 3f, 2f, 1f), new HuetPlayer(0.1f) }),

	
		() => new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[] { 2,3 }, 2f, 1f, 1f)),
		() => new MustDropLv2GemV2(3,6, true),
		() => new AddSpecificDamageByGemCount(0.1f),

		() => new HealEveryTurn(7f),

		() => new GenericPS(new SC_AteGemElemnt(4,1,true,true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 2.5f, 1f, 1f)),
		() => new GenericPS(new SC_AteGemElemnt(4,2,true,true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 2.5f, 1f, 1f)),
		() => new GenericPS(new SC_AteGemElemnt(4,3,true,true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 2.5f, 1f, 1f)),
		() => new GenericPS(new SC_AteGemElemnt(4,4,true,true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 2.5f, 1f, 1f)),
		() => new GenericPS(new SC_AteGemElemnt(4,5,true,true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 2.5f, 1f, 1f)),
	
		() => new IncreaseAttackIfHaveErasedLv2Element(1,2f,2.5f),
		() => new IncreaseAttackIfHaveErasedLv2Element(2,2f,2.5f),
		() => new IncreaseAttackIfHaveErasedLv2Element(3,2f,2.5f),
		() => new IncreaseAttackIfHaveErasedLv2Element(4,2f,2.5f),
		() => new IncreaseAttackIfHaveErasedLv2Element(5,2f,2.5f),

		() => new AddFullAttackRate_IgnoreElement(2f,true),
		() => new AddFullAttackRate_IgnoreElement(2.5f,true),
		() => new AddFullAttackRate_IgnoreElement(3f,true),
		
		()=>new GenericPS
		(new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f), new SO_IgnoreElementCalcuation()),
		()=>new GenericPS
		(new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2.5f, 1f, 1f), new SO_IgnoreElementCalcuation()),
		() => new GenericPS
		(new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 3f, 1f, 1f), new SO_IgnoreElementCalcuation()),

		() => new GenericPS(new SkillCondition[] { null, new SC_AteGemElemnt(5,1,true,true) }, new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 2f, 1f, 1f),new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 1.5f, 1f, 1f) }),
		
		() => new GenericPS(new SkillCondition[] { null, new SC_AteGemElemnt(5,2,true,true) }, new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 2f, 1f, 1f),new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 1.5f, 1f, 1f) }),
		() => new GenericPS(new SkillCondition[] { null, new SC_AteGemElemnt(5,3,true,true) }, new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 2f, 1f, 1f),new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 1.5f, 1f, 1f) }),
		() => new GenericPS(new SkillCondition[] { null, new SC_AteGemElemnt(5,4,true,true) }, new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 2f, 1f, 1f),new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 1.5f, 1f, 1f) }),
		() => new GenericPS(new SkillCondition[] { null, new SC_AteGemElemnt(5,5,true,true) }, new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 2f, 1f, 1f),new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 1.5f, 1f, 1f) }),
		
		()=>new AddSpecificElementDamage(1, 2f, 5, 2.5f),
		()=>new AddSpecificElementDamage(2, 2f, 5, 2.5f),
		()=>new AddSpecificElementDamage(3, 2f, 5, 2.5f),
		()=>new AddSpecificElementDamage(4, 2f, 5, 2.5f),

		()=>new AddSpecificElementDamage(5, 2f, 5, 2.5f),
		() => new AddExtraFullAttack(5f, true, true),

		()=> new AddElementAttackIfContinueEatGem(4,0.5f,1,1),
		()=> new AddElementAttackIfContinueEatGem(4,0.5f,2,1),
		()=> new AddElementAttackIfContinueEatGem(4,0.5f,3,1),
		()=> new AddElementAttackIfContinueEatGem(4,0.5f,4,1),
		()=> new AddElementAttackIfContinueEatGem(4,0.5f,5,1),

		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(1,0.5f) , new ReduceSpecificElementDamage(3,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(2,0.5f) , new ReduceSpecificElementDamage(1,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(3,0.5f) , new ReduceSpecificElementDamage(2,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(4,0.5f) , new ReduceSpecificElementDamage(1,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(5,0.5f) , new ReduceSpecificElementDamage(2,0.7f) }),

		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(1,0.5f) , new ReduceSpecificElementDamage(3,0.7f),new ReduceSpecificElementDamage(5,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(2,0.5f) , new ReduceSpecificElementDamage(1,0.7f),new ReduceSpecificElementDamage(4,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(3,0.5f) , new ReduceSpecificElementDamage(2,0.7f),new ReduceSpecificElementDamage(5,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(4,0.5f) , new ReduceSpecificElementDamage(1,0.7f),new ReduceSpecificElementDamage(3,0.7f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new ReduceSpecificElementDamage(5,0.5f) , new ReduceSpecificElementDamage(2,0.7f),new ReduceSpecificElementDamage(4,0.7f) }),
		
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(2,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(2,0.5f) ,new ReduceSpecificElementDamage(3,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(4,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(4,0.5f),new ReduceSpecificElementDamage(1,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(3,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(3,0.5f),new ReduceSpecificElementDamage(1,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(1,0.5f) }),
		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(1.5f),new ReduceSpecificElementDamage(1,0.5f),new ReduceSpecificElementDamage(2,0.5f) }),

		() => new AugmentDamageWhenSingleEnemy(2),
		() => new LessBloodMoreAttackV2(2.5f, 0.2f),
		() => new SpecificElementMonstersEatenSpecificGem(new int[] { 3, 1, 5 }, 3f),
		() => new IncreaseAbility(new int[] { 2 }, null, 1, 1, 3),
		() => new IncreaseAbility(new int[] { 2 }, null, 1, 3,1 ),
		() => new IncreaseAbility(new int[] { 2 }, null, 3, 1, 1 ),
		() => new IncreaseConstantHpAttackOnRace(4,2.5f,1000,GroupId.IncreaseConstantHpAttackOnRaceDragon),

		() => new AddFullAttackRate_IgnoreElement(3f, false),
		() => new GenericPS(new SkillOutcome[] { new SO_ChangeEatGemMinNum(0, 0, 0, -1, -1, -1) }, effectGroupID: GroupId.twoGemCanComboThreePiece),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new Skill412(new int[]{1,2,4},3,4,true),new CriticalHitByAteElementGem(0.3f,1.5f,6) }),

		() => new IncreaseAbility(new int[] { 2 }, null, 1.5f, 1f, 2.5f),

		() =>new Element1AlsoActAsElement2(new int[] {4,5},new int[] {4,5},1f,GroupId.Default),

		() =>new GenericPS(  new SkillCondition[] { null, new SC_FullAttack(new int[] {1}) },
                                new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 2f, 1f, 1f),
                                new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 1.25f, 1f, 1f) }),
		() =>new GenericPS( new SkillCondition[] { null, new SC_FullAttack(new int[] {2}) },
                                new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 2f, 1f, 1f),
                                new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 1.25f, 1f, 1f) }),

		() =>new GenericPS( new SkillCondition[] { null, new SC_FullAttack(new int[] {3}) },
                                new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 2f, 1f, 1f),
                                new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 1.25f, 1f, 1f) }),

		() =>new GenericPS( new SkillCondition[] { null, new SC_FullAttack(new int[] {4}) },
                                new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 2f, 1f, 1f),
                                new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 1.25f, 1f, 1f) }),
		() =>new GenericPS( new SkillCondition[] { null, new SC_FullAttack(new int[] {5}) },
                                new SkillOutcome[] { new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 2f, 1f, 1f),
                                new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 1.25f, 1f, 1f) }),

		() => new IncreaseConstantAttackByTypeAndAttackOnRace(4,2.5f,200,GroupId.Default,false),

		() => new GenericPS(new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)),
		() => new GenericPS(new SO_ChangeEatGemMinNum(-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),

		() => new GenericPS(new SO_ChangeEatGemMinNum(0,0,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,0,0,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),

		() => new GenericPS(new SO_ChangeEatGemMinNum(-1,0,0,0,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,-1,0,0,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,0,-1,0,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,-1,0,-1,0,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),
		() => new GenericPS(new SO_ChangeEatGemMinNum(0,0,-1,0,-1,-1),new SO_cannotChangeDropChane(),effectGroupID : GroupId.twoGemCanComboOnePiece),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new Skill412(new int[]{1,4},3,3,false),new CriticalHitByAteElementGem(0.3f,1.5f,6,new int[]{1,4}) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new Skill412(new int[]{1,4},2.5f,3,false),new CriticalHitByAteElementGem(0.5f,1.5f,6,new int[]{1,4}) }),
		
		() => new GenericPS(new SO_GemMatchToAnotherGem(1,new int[] { 6 },true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 1 }, 2f, 1f, 1f)),
		() => new GenericPS(new SO_GemMatchToAnotherGem(2,new int[] { 6 },true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 2 }, 2f, 1f, 1f)),
		() => new GenericPS(new SO_GemMatchToAnotherGem(3,new int[] { 6 },true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 3 }, 2f, 1f, 1f)),
		() => new GenericPS(new SO_GemMatchToAnotherGem(4,new int[] { 6 },true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 4 }, 2f, 1f, 1f)),
		() => new GenericPS(new SO_GemMatchToAnotherGem(5,new int[] { 6 },true),
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { 5 }, 2f, 1f, 1f)),
		() => new LessBloodMoreAttackLinear(3.5f, 0.15f, true),
		() => new LessBloodMoreAttackLinear(4f, 0.10f, true),
		
		() => new MultiPassiveSkill(new PassiveSkill2[] { new Skill412(new int[]{2,3,5},3,3,false),new CriticalHitByAteElementGem(0.5f,1.5f,6,new int[]{2,3,5}) }),

		() => new MoreTimeMoreAttack(new float[]{4f,3.5f,3,2.5f,2,1.5f}),

		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4,2f,-1),
                                    new RecoverByGem(2,6,4),
                                    new RecoverChangeToAttack(1,0,4) },activePriority : -1000
			),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttackFixedRecoverBasedOnRace(4,2f,200),
                                new Element1AlsoActAsElement2(new int[] {6},new int[] {5},0.5f,GroupId.Default,true) }),
		() => new IncreaseAttackFixedRecoverBasedOnRace(4,2.5f,200),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttackFixedRecoverBasedOnRace(4,2f,200),
                                new StoreAttackByAteGem(1,5,6,4) }),
		() => new AddExtraFullAttack(4,true, true),

		() => new IncreaseSpecificRaceDamage(1, 2f, -1),
		() => new ElementAlsoActAsHeart(4),
		() => new ElementAlsoActAsHeart(5),

		() => new MoreTimeMoreAttack(new float[]{5f,4f,3,2.5f,2,1.5f}),

		() => new ReduceAllElementDamage(0.7f),
		() => new ReduceAllElementDamage(0.6f),
		() => new ReduceAllElementDamage(0.5f),

		() => new IncreaseAttackAccordingToNumElementTeam(0.5f),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(3),new AlterDamagePS(1.5f) }),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseAttack(2.5f),new AlterDamagePS(1.5f) }),

		() => null,

		() => null,

		() => null,

		() => null,

		() => new IncreaseRecoverAttackOnElement(1, 1.5f, 1.5f),
		() => new IncreaseRecoverAttackOnElement(2, 1.5f, 1.5f),
		() => new IncreaseRecoverAttackOnElement(3, 1.5f, 1.5f),
		() => new IncreaseRecoverAttackOnElement(4, 1.5f, 1.5f),
		() => new IncreaseRecoverAttackOnElement(5, 1.5f, 1.5f),
		 
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(4, 3, -1),new IncreaseSpecificRaceDamage(5, 2.5f, -1) }),

		() => new AddExtraFullAttack(5,false, true),
		
		() => new IncreaseSpecificRaceDamage(2, 3, 3f),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new DecreaseDamageAccordingToHP(0.6f) , new LessBloodMoreAttackLinear(4f, 0.10f, true) }),

		() => new AugmentComboEffect(1f),

		() => new AugmentComboEffect(1.25f),

		() => new AddExtraFullAttack(15f, true, true),
		
		() => new MultiPassiveSkill(new PassiveSkill2[] { new DecreaseDamageAccordingToHP(0.6f),new IgnoreAllEnemyDefece_PS() }),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new DecreaseDamageAccordingToHP(0.7f),new IgnoreAllEnemyDefece_PS() }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new DecreaseDamageAccordingToHP(0.7f) }),
	
		
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(1, 2, -1), new ReduceDamageBasedOnNumGem(0.05f, 0.3f, 1) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(2, 2, -1), new ReduceDamageBasedOnNumGem(0.05f, 0.3f, 2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(3, 2, -1), new ReduceDamageBasedOnNumGem(0.05f, 0.3f, 3) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(4, 2, -1), new ReduceDamageBasedOnNumGem(0.05f, 0.3f, 4) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(5, 2, -1), new ReduceDamageBasedOnNumGem(0.05f, 0.3f, 5) }),

		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(1, 2, -1), new Element1AlsoActAsElement2(new int[] {6},new int[] {1},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(2, 2, -1), new Element1AlsoActAsElement2(new int[] {6},new int[] {2},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(3, 2, -1), new Element1AlsoActAsElement2(new int[] {6},new int[] {3},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(4, 2, -1), new Element1AlsoActAsElement2(new int[] {6},new int[] {4},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(5, 2, -1), new Element1AlsoActAsElement2(new int[] {6},new int[] {5},0.5f,GroupId.Element1AlsoActAsElement2) }),

		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(1, 2, -1), new Element1AlsoActAsElement2(new int[] {2},new int[] {1},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(2, 2, -1), new Element1AlsoActAsElement2(new int[] {3},new int[] {2},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(3, 2, -1), new Element1AlsoActAsElement2(new int[] {1},new int[] {3},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(4, 2, -1), new Element1AlsoActAsElement2(new int[] {5},new int[] {4},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(5, 2, -1), new Element1AlsoActAsElement2(new int[] {4},new int[] {5},0.5f,GroupId.Element1AlsoActAsElement2) }),

		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(1, 2, -1), new Element1AlsoActAsElement2(new int[] {2,6},new int[] {1},0.5f,GroupId.Default) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(2, 2, -1), new Element1AlsoActAsElement2(new int[] {3,6},new int[] {2},0.5f,GroupId.Default) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(3, 2, -1), new Element1AlsoActAsElement2(new int[] {1,6},new int[] {3},0.5f,GroupId.Default) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(4, 2, -1), new Element1AlsoActAsElement2(new int[] {5,6},new int[] {4},0.5f,GroupId.Default) }),
		() =>new MultiPassiveSkill(new PassiveSkill2[] { new AddSpecificElementDamage(5, 2, -1), new Element1AlsoActAsElement2(new int[] {4,6},new int[] {5},0.5f,GroupId.Default) }),
		

		() => new CriticalHit(0.3f, 7f, true),
      

		() => new IncreaseRaceAttackBasedOnNumElement
        (new int[]{1},  2.5f, 3f, 5) ,

		() => new IncreaseAbility(new int[] { 1 }, null, 2f, 1f, 1.5f),

		() => new IncreaseAbility(new int[] { 1 }, null, 1f, 2f, 1.5f),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(1, 2f, 2.5f),
			new Element1AlsoActAsElement2(new int[] {1},new int[] {2,3,4,5},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(1, 2f, 2.5f),
			new Element1AlsoActAsElement2(new int[] {2},new int[] {1,3,4,5},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(1, 2f, 2.5f),
			new Element1AlsoActAsElement2(new int[] {3},new int[] {1,2,4,5},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(1, 2f, 2.5f),
			new Element1AlsoActAsElement2(new int[] {4},new int[] {1,2,3,5},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(1, 2f, 2.5f),
			new Element1AlsoActAsElement2(new int[] {5},new int[] {1,2,3,4},0.5f,GroupId.Element1AlsoActAsElement2) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new RaceAttackBasedOnOtherRace(2,1,0.5f,3.5f,2f),
			new Element1AlsoActAsElement2(new int[] {1},new int[] {2,3,4,5},0.5f,GroupId.Element1AlsoActAsElement2,false,new SC_TeamOnlyHaveRaceElement(new int[]{1,2})) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new RaceAttackBasedOnOtherRace(2,1,0.5f,3.5f,2f),
			new Element1AlsoActAsElement2(new int[] {2},new int[] {1,3,4,5},0.5f,GroupId.Element1AlsoActAsElement2,false,new SC_TeamOnlyHaveRaceElement(new int[]{1,2})) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new RaceAttackBasedOnOtherRace(2,1,0.5f,3.5f,2f),
			new Element1AlsoActAsElement2(new int[] {3},new int[] {1,2,4,5},0.5f,GroupId.Element1AlsoActAsElement2,false,new SC_TeamOnlyHaveRaceElement(new int[]{1,2})) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new RaceAttackBasedOnOtherRace(2,1,0.5f,3.5f,2f),
			new Element1AlsoActAsElement2(new int[] {4},new int[] {1,2,3,5},0.5f,GroupId.Element1AlsoActAsElement2,false,new SC_TeamOnlyHaveRaceElement(new int[]{1,2})) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new RaceAttackBasedOnOtherRace(2,1,0.5f,3.5f,2f),
			new Element1AlsoActAsElement2(new int[] {5},new int[] {1,2,3,4},0.5f,GroupId.Element1AlsoActAsElement2,false,new SC_TeamOnlyHaveRaceElement(new int[]{1,2})) }),

		() => new Element1AlsoActAsElementByRace(new int[] {1},new int[] {1,2,3,4,5},0.5f,GroupId.Element1AlsoActAsElement2,false),
		() => new Element1AlsoActAsElementByRace(new int[] {1},new int[] {1,2,3,4,5},0.75f,GroupId.Element1AlsoActAsElement2,false),

		() => new MultiPassiveSkill(new PassiveSkill2[] { new DecreaseDamageAccordingToHPV2(0.6f),new LowerHPMoreParry(0.5f) }),

		() => new IncreaseSpecificRaceDamage(1, 3, -1),

		() => new Special2Race_PS(new int[] {1},new int[] {2},3.5f,2.5f,2),
		() => new Special2Race_PS(new int[] {1},new int[] {4},3.5f,2f,2),
		() => new Special2Race_PS(new int[] {1},new int[] {5},3.5f,2f,2),
		() => new Special2Race_PS(new int[] {1},new int[] {2,3},3.5f,2.5f,2),
		() => new Special2Race_PS(new int[] {1},new int[] {3},3.5f,2.5f,2),
		() => new Special2Race_PS(new int[] {1},new int[] {8},3.5f,2.5f,2),
		() => new Special2Race_PS(new int[] {1},new int[] {3,8},3.5f,2.5f,2),


		()=>new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(2, 2.5f, -1),
			new Element1AlsoActAsElement2(new int[] {1},new int[] {2,3,4,5},new FloatBaseOnRace(0.1f, 2, 0.5f),GroupId.Default) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(2, 2.5f, -1),
			new Element1AlsoActAsElement2(new int[] {2},new int[] {1,3,4,5},new FloatBaseOnRace(0.1f,2,0.5f),GroupId.Default) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(2, 2.5f, -1),
			new Element1AlsoActAsElement2(new int[] {3},new int[] {1,2,4,5},new FloatBaseOnRace(0.1f,2,0.5f),GroupId.Default) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(2, 2.5f, -1),
			new Element1AlsoActAsElement2(new int[] {4},new int[] {1,2,3,5},new FloatBaseOnRace(0.1f,2,0.5f),GroupId.Default) }),
		() => new MultiPassiveSkill(new PassiveSkill2[] { new IncreaseSpecificRaceDamage(2, 2.5f, -1),
			new Element1AlsoActAsElement2(new int[] {5},new int[] {1,2,3,4},new FloatBaseOnRace(0.1f,2,0.5f),GroupId.Default) }),
		() => new GenericPS(new SO_IncreaseAttackByNumGem(0.2f,3,false,new int[] {1,6}),type:Type.Default),
		() => new GenericPS(new SO_IncreaseAttackByNumGem(0.2f,3,false,new int[] {2,6}),type:Type.Default),
		() => new GenericPS(new SO_IncreaseAttackByNumGem(0.2f,3,false,new int[] {3,6}),type:Type.Default),
		() => new GenericPS(new SO_IncreaseAttackByNumGem(0.2f,3,false,new int[] {4,6}),type:Type.Default),

		() => new GenericPS(new SO_IncreaseAttackByNumGem(0.2f,3,false,new int[] {5,6}),type:Type.Default),
		() => new IncreaseAbility(new int[] { 5, 8 }, null, 2f, 1f, 1.5f),
		() => new IncreaseAttackAccordingToNumRaceTeam(0.3f,1),
		() => new IncreaseAttackAccordingToNumRaceTeam(0.3f,2),
		() => new IncreaseAttackAccordingToNumRaceTeam(0.3f,3),
		() => new IncreaseAttackAccordingToNumRaceTeam(0.3f,4),
		() => new IncreaseAttackAccordingToNumRaceTeam(0.3f,5),
		() => new IncreaseAttackAccordingToRaceNum(2f,1,0),
		() => new IncreaseAttackAccordingToRaceNum(2.5f,1,0)
    };

    /// <summary>
    /// Display name, looked up through Locale with the key LEADER_ followed by skillId; for skillId
    /// 42 the key is LEADER_42. The lookup runs on every read, and nothing is cached.
    /// </summary>
    public string name {
        get {
            return Locale.t("LEADER_" + this.skillId);
        }
    }

	



    /// <summary>
    /// Applies this skill's effect for caster. ConflictHandler.ActivatePassiveSkill calls it with
    /// the leader monster for the leader's skill and with the helper monster for the helper's
    /// skill. Implementations in a non-Default group can call AlreadyHaveThisGroupID(true) here to
    /// learn whether the other slot already applied the shared effect.
    /// </summary>
    public abstract void Activate(PlayerMonsterInstance caster);

    /// <summary>
    /// Reverses Activate for caster. The base body is empty, so a subclass whose Activate changes
    /// any state must override this method, or that state survives DeactivatePassiveSkill. It is
    /// called for each filled slot except the one ConflictHandler dropped.
    /// </summary>
    public virtual void DeActivate(PlayerMonsterInstance caster) { }

    /// <summary>
    /// Values for the type field. They are stored and passed around, but nothing in this class
    /// branches on them.
    /// </summary>
    public enum Type
    {
        Default,
        /// <summary>
        /// Passed by the table's GenericPS entries whose condition is SC_NumTurnPassed_M.
        /// </summary>
        Count_Round,
        /// <summary>
        /// Shares its name with a GroupId member, but the two enums are separate: this one has the
        /// value 2, while GroupId.AddElementAttackBaseOnNumGemAte_PS has the value 10.
        /// </summary>
        AddElementAttackBaseOnNumGemAte_PS
    }

    /// <summary>
    /// Conflict groups. Each member's integer value is an index into activeAndRepeat, and
    /// ConflictHandler names members in its pair list and its skip list. Members are numbered by
    /// position, so reordering them moves each group to a different activeAndRepeat slot.
    /// </summary>
    public enum GroupId
    {
        /// <summary>
        /// Treated as no group at all: AlreadyHaveThisGroupID returns false for it at once, and
        /// ConflictHandler's skip rule tests for it explicitly.
        /// </summary>
        Default,

        /// <summary>
        /// A separate group from IncreaseConstantHpAttackOnRaceDragon, so a skill in one of these
        /// two groups is never counted as a duplicate of a skill in the other.
        /// </summary>
        IncreaseConstantHpAttackOnRace,

        IncreaseConstantHpAttackOnRaceDragon,
        /// <summary>
        /// Passed by one of the two table entries that build
        /// IncreaseConstantAttackByTypeAndAttackOnRace; the other entry passes Default and so takes
        /// no part in duplicate tracking.
        /// </summary>
        IncreaseConstantAttackByTypeAndAttackOnRace,
        
        AddDropSpecificElementChanceAndAttack,

        /// <summary>
        /// The table passes this group to some Element1AlsoActAsElement2 children and Default to
        /// others, and only the children with this group take part in duplicate tracking.
        /// </summary>
        Element1AlsoActAsElement2,
        NoAttackAddDamage,
        PowerUpIfHadnotAttack,
        AddMoveGemTimeAndAttack,
        RecoverHpByDamageRace,

        AddElementAttackBaseOnNumGemAte_PS,

		SunMoonWolf,

		SunMoonWolfV2 ,

		MoveGem2Time,

		/// <summary>
		/// Named in idToBeSkippedCompletely and as the first member of two first-priority pairs.
		/// When both slots are in this group, only the leader's skill is activated. It comes ahead
		/// of twoGemCanComboOnePiece and AddSpecificDamageByGemCount.
		/// </summary>
		twoGemCanComboThreePiece,
		/// <summary>
		/// Second member in one ConflictHandler pair and first member in another:
		/// twoGemCanComboThreePiece comes ahead of it, and it comes ahead of
		/// AddSpecificDamageByGemCount.
		/// </summary>
		twoGemCanComboOnePiece,

		CriticalHitByAteElementGem,
		/// <summary>
		/// Appears in ConflictHandler only as the second member of its pairs, so it is the side
		/// that gets dropped against either twoGemCanCombo group.
		/// </summary>
		AddSpecificDamageByGemCount,
		RecoverByGem,
		StoreAttackByAteGem,
        /// <summary>
        /// Its value, 20, is the number of real groups and equals activeAndRepeat's length. New
        /// groups go before it, and the array then has to grow to match.
        /// </summary>
        End
    }

    /// <summary>
    /// Decides which of the two slot skills may run and in what order, then activates them. In this
    /// file it is called only from ReActivatePassiveSkill. Its state is the two static rule lists
    /// plus the outer class's droppedPassiveSkill.
    /// </summary>
    public class ConflictHandler
    {
        /// <summary>
        /// Group pairs that may not both be active. ActivatePassiveSkill first asks Contains with
        /// the leader's group first and then with the helper's group first. In each case the skill
        /// whose group is passed second is the one dropped, so the order inside each listed pair
        /// decides which skill stays.
        /// </summary>
        static Pairs<GroupId> canOnlyActivateFirstPriority = new Pairs<GroupId>(

        new Pair<GroupId>(GroupId.twoGemCanComboThreePiece, GroupId.twoGemCanComboOnePiece),
        new Pair<GroupId>(GroupId.twoGemCanComboOnePiece, GroupId.AddSpecificDamageByGemCount),
        new Pair<GroupId>(GroupId.twoGemCanComboThreePiece, GroupId.AddSpecificDamageByGemCount)
            );
		/// <summary>
		/// Groups that may run only once even when both slots share them. When the leader and the
		/// helper are in the same listed group, the helper's skill is dropped before the pair list
		/// is consulted.
		/// </summary>
		private static GroupId[] idToBeSkippedCompletely = new GroupId[]
		{
			GroupId.twoGemCanComboThreePiece
		};

        /// <summary>
        /// Clears droppedPassiveSkill, applies the skip list and then the pair list (both only when
        /// both slots are filled), and activates whatever remains in priority order. Only the two
        /// top-level groupId values are compared; children inside a MultiPassiveSkill are not
        /// examined here, unlike in AlreadyHaveThisGroupID. At most one skill is dropped per call.
        /// </summary>
        public static void ActivatePassiveSkill(PassiveSkill2 leaderPassiveSkill, PassiveSkill2 helperPassiveSkill, PlayerMonsterInstance playerLeader, PlayerMonsterInstance playerHelper)
        {
            // Cleared first so that a drop from an earlier call cannot make DeactivatePassiveSkill
            // skip a skill that is active now.
            droppedPassiveSkill = null;
            // The conflict rules need two skills. With one slot empty, the filled slot is
            // activated unconditionally further down.
            if (leaderPassiveSkill != null && helperPassiveSkill != null)
            {
				// Trace: leader and helper both in twoGemCanComboThreePiece. The group is not
				// Default, is in the skip list and is the same on both sides, so the helper's
				// skill is dropped and only the leader's runs. The explicit Default test keeps
				// Default out of this rule whatever the list holds.
				if (leaderPassiveSkill.groupId != GroupId.Default && IsIDToBeSkippedCompletely(leaderPassiveSkill.groupId) == true && leaderPassiveSkill.groupId == helperPassiveSkill.groupId
					)
				{
					// Recorded so DeactivatePassiveSkill will not call DeActivate on a skill that
					// never ran. Setting the parameter to null changes only this call's local copy
					// of the reference, not Labyrinth.helperPassiveSkill.
					droppedPassiveSkill = helperPassiveSkill;
					helperPassiveSkill = null;
				}
				else if (canOnlyActivateFirstPriority.Contains(leaderPassiveSkill.groupId, helperPassiveSkill.groupId))
				{
					// The leader's group is passed first, so when this pair is found the helper's
					// skill is left inactive.
					droppedPassiveSkill = helperPassiveSkill;
					helperPassiveSkill = null;
				}
				else if (canOnlyActivateFirstPriority.Contains(helperPassiveSkill.groupId, leaderPassiveSkill.groupId))
				{
					// The reverse order matched, so the helper's group wins and the leader's skill
					// is the one left inactive; the leader slot on Labyrinth still holds it.
					droppedPassiveSkill = leaderPassiveSkill;
					leaderPassiveSkill = null;
				}
            }
            // Tested again because a drop above may have emptied one of the locals, which sends
            // control to a single-skill branch below.
            if (leaderPassiveSkill != null && helperPassiveSkill != null)
            {
                // The test is strictly greater, so the leader goes first only with a higher
                // priority. Equal priorities, for example 0 and 0, fall to the else branch and
                // activate the helper first.
                if (leaderPassiveSkill.activatePSPriority > helperPassiveSkill.activatePSPriority)
                {
                    // The leader's skill runs first, so among same-group skills it is the first
                    // caller of AlreadyHaveThisGroupID(true) and receives false.
                    leaderPassiveSkill.Activate(playerLeader);
                    helperPassiveSkill.Activate(playerHelper);
                }
                else
                {
                    // The helper's skill runs first, here and on ties, so it is the one that
                    // receives false from AlreadyHaveThisGroupID(true).
                    helperPassiveSkill.Activate(playerHelper);
                    leaderPassiveSkill.Activate(playerLeader);
                }
            }
            else if (leaderPassiveSkill != null)
            {
                // Reached when the helper slot was empty or its skill was dropped above.
                leaderPassiveSkill.Activate(playerLeader);
            }
            else if (helperPassiveSkill != null)
            {
                // Reached when the leader slot was empty or its skill was dropped by the reversed
                // pair rule.
                helperPassiveSkill.Activate(playerHelper);
            }
        }

		/// <summary>
		/// Linear scan of idToBeSkippedCompletely: returns true at the first entry equal to id, and
		/// false when no entry matches or the list is empty.
		/// </summary>
		private static bool IsIDToBeSkippedCompletely(GroupId id)
		{
			for (int i = 0; i < idToBeSkippedCompletely.Length; i++)
			{
				if (idToBeSkippedCompletely[i] == id)
				{
					return true;
				}
			}
			return false;
		}
    };

    /// <summary>
    /// Negation of AlreadyHaveThisGroupID with the same side effects: every call also moves
    /// activeAndRepeat up or down. Calling it more than once per activation or deactivation of a
    /// skill throws the per-group count off.
    /// </summary>
    protected bool NotHaveThisGroupID(bool isActivate)
    {
        return !this.AlreadyHaveThisGroupID(isActivate);
    }

    /// <summary>
    /// Tells a skill whose group is not Default whether another skill in that group has already
    /// taken the shared effect. It counts how often this skill's group appears across both slots;
    /// with two or more, activeAndRepeat[group] steps 0→1→2 on activation and 2→1→0 on
    /// deactivation. Trace for two skills in one group: the first Activate gets false (slot 0→1)
    /// and the second gets true (1→2). On teardown the first DeActivate gets true (2→1) and the
    /// second gets false (1→0).
    /// </summary>
    protected bool AlreadyHaveThisGroupID( bool isActivate = true)
    {
        // With a slot empty no duplicate across slots is counted, and activeAndRepeat is left
        // untouched.
        if (Labyrinth.leaderPassiveSkill == null || Labyrinth.helperPassiveSkill == null)
            return false;
        // Default never counts as a group, so its slot in activeAndRepeat is never read or written
        // here.
        if (groupId == PassiveSkill2.GroupId.Default)
            return false;

        // Collects every group id found in the two slots, as ints, so one loop can count matches.
        List<int> groupIds = new List<int>();

        // Number of entries in groupIds equal to this skill's group.
        int count = 0;

        // Cast once so the comparisons and the array index use the same integer.
        int groupIDInt = (int)groupId;
        // Exact type test: for a MultiPassiveSkill, its children's groups are collected one level
        // deep in place of its own groupId. A subclass of MultiPassiveSkill fails this test and
        // adds only its own groupId.
        if (Labyrinth.leaderPassiveSkill.GetType() == typeof(MultiPassiveSkill))
        {
            // _passiveSkillArray is read without a null check, so the cast and the loop assume the
            // MultiPassiveSkill was built with an array.
            PassiveSkill2[] passiveSkills = ((MultiPassiveSkill)Labyrinth.leaderPassiveSkill)._passiveSkillArray;

            // Each child adds its group even when it is Default; such entries never equal
            // groupIDInt, because this method already returned for Default.
            foreach (var x in passiveSkills)
                groupIds.Add((int)x.groupId);
        }
        else
            groupIds.Add((int)Labyrinth.leaderPassiveSkill.groupId);



        // The helper slot is flattened by the same rule, so children from both slots go into one
        // list.
        if (Labyrinth.helperPassiveSkill.GetType() == typeof(MultiPassiveSkill))
        {
            // Children of a nested MultiPassiveSkill inside this array are not expanded further;
            // only the inner skill's own groupId counts.
            PassiveSkill2[] passiveSkills = ((MultiPassiveSkill)Labyrinth.helperPassiveSkill)._passiveSkillArray;

            // Duplicate children are each added, so one slot holding two children in the same
            // group contributes 2 on its own.
            foreach (var x in passiveSkills)
                groupIds.Add((int)x.groupId);
        }
        else
            groupIds.Add((int)Labyrinth.helperPassiveSkill.groupId);

        // The count includes this skill itself when it sits in a slot or inside one, so a count of
        // 2 means one other occurrence. It can also reach 2 from a single MultiPassiveSkill that
        // holds two children in the same group.
        for (int i = 0; i < groupIds.Count; i++)
        {
            // Integer comparison against the cast group; the enum's member order sets these
            // values.
            if (groupIds[i] == groupIDInt)
            {
                count++;
            }
        }

        // Below 2 the group is unique across both slots, so the caller gets false and
        // activeAndRepeat is not touched.
        if (count < 2)
            return false;
        // true on the activate side; the optional parameter defaults to true, so a bare call
        // AlreadyHaveThisGroupID() counts as an activation.
        if (isActivate)
        {
            // The first same-group skill to activate takes the effect: its slot moves to 1 and the
            // caller is told that no one has it yet.
            if (activeAndRepeat[groupIDInt] == 0)
            {
                // The increment must happen before the return so the second skill sees 1.
                activeAndRepeat[groupIDInt]++;
                return false;
            }
            else if (activeAndRepeat[groupIDInt] == 1)
            {
                // The second activation finds the effect already taken and moves the slot to 2 so
                // that teardown can count back down.
                activeAndRepeat[groupIDInt]++;
                return true;
            }
        }
        else
        {
            // Teardown mirrors activation: the first skill to deactivate while both are counted is
            // told the group is still held, so it leaves the shared effect alone.
            if (activeAndRepeat[groupIDInt] == 2)
            {
                // The slot moves from 2 to 1, leaving one holder for the last deactivation.
                activeAndRepeat[groupIDInt]--;
                return true;
            }
            else if (activeAndRepeat[groupIDInt] == 1)
            {
                // The last holder moves the slot back to 0, and false tells it to remove the
                // shared effect.
                activeAndRepeat[groupIDInt]--;
                return false;
            }
        }

        // Reached when the slot is already 2 on activation or 0 on deactivation, for example on a
        // third same-group activation; the caller gets false and the slot stays as it was.
        return false;
    }


    /// <summary>
    /// Writes this skill's state into saveArray starting at saveArrayCounter and advances the
    /// counter past what it wrote. The base writes nothing and leaves the counter unchanged. An
    /// override must write exactly what its Load reads, in the same order, or every later reader of
    /// the shared array starts at the wrong slot.
    /// </summary>
    public virtual void Save(int[] saveArray, ref int saveArrayCounter)
    {
        
    }

    /// <summary>
    /// Reads state back from saveArray at saveArrayCounter and advances the shared cursor. The base
    /// reads nothing, which matches a Save that wrote nothing; an override must consume the same
    /// number of ints its Save produced.
    /// </summary>
    public virtual void Load(int[] saveArray, ref int saveArrayCounter)
    {
    }
    
}
