/*
 * Defines the abstract base for enemy attributes plus two shared facilities: a process-wide block
 * list of attribute types, and a table of factory delegates that build concrete attributes by
 * position. Subclasses must implement Activate against an EnemyInstance. They may also override
 * the no-op DeActivate, ForceDeActivate, ActivateForOther and Load hooks, and the one-slot Save.
 * The block list is two static lists kept in step by index. AddBlockEnemeyAttributeType and
 * RemoveBlockEnemeyAttributeType write it, and the two HaveBlockedThisType overloads read it, so
 * every attribute sees the same entries. A caller picks a table position and invokes that
 * delegate, which returns a fresh attribute or, at five positions, null.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class EnemyAttribute
{
    /// <summary>
    /// Neither the base constructor nor any factory delegate below assigns this, so any value it
    /// holds comes from a subclass or from code outside this class.
    /// </summary>
    public EnemyAttributeType enemyAttributeType;

    /// <summary>
    /// This class never reads or writes the flag, and the base DeActivate and ForceDeActivate hooks
    /// leave it alone; it starts at the bool default of false.
    /// </summary>
    public bool isDeActivated;

    /// <summary>
    /// The base gives no body, so every non-abstract subclass must supply the effect it applies to
    /// the given enemy.
    /// </summary>
    public abstract void Activate(EnemyInstance enemyInstance);

    /// <summary>
    /// Protected and empty, so instances come only from subclasses, such as those the
    /// initEnemyAttribute delegates construct; no field is set here.
    /// </summary>
    protected EnemyAttribute()
    {
    }

    /// <summary>
    /// Types of all registered blocks, paired index by index with blockedEnemeyAttributeRate: entry
    /// i in each list describes the same block. Duplicates are allowed. Being static, both lists
    /// are shared by every attribute and keep their entries until removed.
    /// </summary>
    private static List<EnemyAttributeType> blockedEnemeyAttributeType = new List<EnemyAttributeType>();
    /// <summary>
    /// Rate stored for the block at the same index in the type list; -1 is what both Add and Remove
    /// assume when the caller gives no rate.
    /// </summary>
    private static List<int> blockedEnemeyAttributeRate = new List<int>();

    /// <summary>
    /// Appends one block. Adding the same pair twice leaves two entries, and each needs its own
    /// Remove call. Example: adding (T, -1) then (T, 5) gives types [T, T] and rates [-1, 5].
    /// </summary>
    public static void AddBlockEnemeyAttributeType(EnemyAttributeType type, int blockRate = -1)
    {
        // Must stay paired with the next Add; growing only one list would shift every later rate
        // onto the wrong type.
        blockedEnemeyAttributeType.Add(type);
        blockedEnemeyAttributeRate.Add(blockRate);
    }


    /// <summary>
    /// Removes only the first block whose type and rate both match, so the caller must pass the
    /// same rate it added with. With types [T, T] and rates [-1, 5], removing (T, 5) skips index 0
    /// because -1 differs, and deletes index 1. When nothing matches, both lists stay unchanged.
    /// </summary>
    public static void RemoveBlockEnemeyAttributeType(EnemyAttributeType type, int blockRate = -1)
    {
        // Walks both lists by one shared index, which relies on them having equal length; only the
        // Add and Remove methods here change them, and each changes both.
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            if (blockedEnemeyAttributeType[i] == type && blockedEnemeyAttributeRate[i] == blockRate)
            {
                // Both RemoveAt calls use the same index, which keeps the lists aligned. The break
                // ends the loop after one removal, so a second identical block stays registered.
                blockedEnemeyAttributeType.RemoveAt(i);
                blockedEnemeyAttributeRate.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Check xem ability đó có bị block không
    /// </summary>
    public static bool HaveBlockedThisType(EnemyAttributeType type)
    {
        // Scans the type list only and ignores rates, so a block registered with any rate,
        // including -1, makes this return true. An empty list returns false.
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            if (blockedEnemeyAttributeType[i] == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Collects the rates of every block with the given type, in insertion order, into a new array
    /// that replaces whatever blockRate held. Returns true when at least one block matches. Only
    /// subclasses can call it.
    /// </summary>
    protected static bool HaveBlockedThisType(EnemyAttributeType type, ref int[] blockRate)
    {
        // Sized for the worst case, where every registered block has this type; slots past the
        // matches stay 0 until the trim below.
        blockRate = new int[blockedEnemeyAttributeType.Count];
        int counter = 0;
        for (int i = 0; i < blockedEnemeyAttributeType.Count; i++)
        {
            // counter advances only on a match, so matched rates are packed at the front. Example:
            // types [A, B, A] with rates [-1, 5, 3], queried for A, give [-1, 3, 0] and counter 2.
            if (blockedEnemeyAttributeType[i] == type)
            {
                blockRate[counter] = blockedEnemeyAttributeRate[i];
                ++counter;
            }
        }
        if (counter > 0)
        {
            // Hands ArrayLib.RemoveRange the first unfilled index and the number of unfilled slots
            // (2 and 1 in the example), and stores its result back in blockRate.
            blockRate = ArrayLib.RemoveRange(blockRate, counter, blockRate.Length - counter);
            return true;
        }
        // On no match, blockRate keeps the untrimmed array: all zeros, with length equal to the
        // number of registered blocks, or length 0 when none are registered. The return value, not
        // the array, tells whether a block applied.
        return false;
    }

    /// <summary>
    /// The base does nothing and leaves skipEnd as the caller set it; an override can change it
    /// through the reference.
    /// </summary>
    public virtual void DeActivate(ref bool skipEnd)
    {
    }

    /// <summary>
    /// No effect in the base class; only overrides give this call meaning.
    /// </summary>
    public virtual void ForceDeActivate()
    {
    }

    /// <summary>
    /// Empty here, so calling it on an attribute that does not override it does nothing.
    /// </summary>
    public virtual void ActivateForOther()
    {
    }

    /// <summary>
    /// The base writes one placeholder 0 at the current position and advances the shared counter by
    /// one, so data written after this attribute starts on the next slot. An override that writes a
    /// different number of slots moves where the following data begins.
    /// </summary>
    public virtual void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // Post-increment stores at the old counter value, then bumps it: with saveArrayCounter at
        // 4, slot 4 gets 0 and the counter becomes 5. The array needs room at that index, or the
        // write throws IndexOutOfRangeException.
        saveArray[saveArrayCounter++] = 0;
    }

    /// <summary>
    /// Reads nothing in the base, even though Save wrote a slot. The whole buffer arrives with no
    /// offset, so an override has to know where its own data sits.
    /// </summary>
    public virtual void Load(int[] saveArray)
    {
    }

    /// <summary>
    /// Factory table keyed only by position: invoking entry i runs that entry's constructor with
    /// fixed arguments, so each call yields a separate object. There are 453 entries, positions 0
    /// to 452. Inserting or deleting one shifts every later position. Every BombGemV2EA entry takes
    /// its own position as its first argument, which ties those entries to this order.
    /// </summary>
    public static EnemyAttributeDelegate[] initEnemyAttribute = new EnemyAttributeDelegate[]
    {
        delegate()
        {
            // Position 0 returns null instead of an attribute, so a caller must check the result
            // before calling Activate on it.
            return null;
        },
        delegate()
        {
            // Position 1; the same constructor call reappears nested in each combined entry from
            // 341 to 349.
            return new OnlyLv2CanDamage(false);
        },
        delegate()
        {
            return new AllDamage1ExceptRecover();
        },
        delegate()
        {
            return new CanDamageWithOppositeElementOnly();
        },
        delegate()
        {
            return new CannotDamageIfHasChild();
        },
        delegate()
        {
            // Position 5; MustKillTogetherV2 at 253 is the only other entry with this name.
            return new MustKillTogether();
        },
        delegate()
        {
            // Positions 6 and 7 build the same class and differ only in the flag, false first.
            return new LightDarkAttribute(false);
        },
        delegate()
        {
            return new LightDarkAttribute(true);
        },
        delegate()
        {
            // Position 8. The first argument equals this entry's position, as it does for every
            // BombGemV2EA in the table (9, 10, 185, 186, 188, 189, 229 and onward). Moving the
            // entry would leave that number unequal to its position.
            return new BombGemV2EA(8, true, new SO_PlayerDamageTakenWhenCalled(-3000f, true), false, -1f, 29, 2, true, false, null, true, null);
        },
        delegate()
        {
            // Positions 9 and 10 differ from 8 by passing null as the third argument and 1 instead
            // of -1 as the fifth; 10 also sets the second argument to false.
            return new BombGemV2EA(9, true, null, false, 1f, 29, 2, true, false, null, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(10, false, null, false, 1f, 29, 2, true, false, null, true, null);
        },
        delegate()
        {
            // Position 11 is the second entry that returns null; callers get no attribute here
            // either.
            return null;
        },
        delegate()
        {
            // Position 12; MultiAttackEA appears again at 60, with 3 instead of 2.
            return new MultiAttackEA(2);
        },
        delegate()
        {
            // Positions 13 and 14 are the first PoisonEA entries. The family continues at 40 to 43
            // and 424 to 427, where the rate climbs from 0.2 to 0.9 and the flag is true from 41
            // on.
            return new PoisonEA(0.075f, false);
        },
        delegate()
        {
            return new PoisonEA(0.15f, false);
        },
        delegate()
        {
            // Positions 15 and 16 differ only in the first flag; 283 repeats 16's arguments with
            // the last flag set true.
            return new IncreaseAttackWhenLowHPEA(false, 0.3f, false);
        },
        delegate()
        {
            return new IncreaseAttackWhenLowHPEA(true, 0.3f, false);
        },
        delegate()
        {
            // Positions 17, 18 and 44 build RetributeEA with 0.15, 0.25 and 0.35 and otherwise
            // identical arguments.
            return new RetributeEA(0.15f, 1, false, false, -1f);
        },
        delegate()
        {
            return new RetributeEA(0.25f, 1, false, false, -1f);
        },
        delegate()
        {
            // Position 19 is the V2 form of the class at position 3, built with true.
            return new CanDamageWithOppositeElementOnlyV2(true);
        },
        delegate()
        {
            return new ThreeElementsAttribute();
        },
        delegate()
        {
            // Position 21 passes five weights symmetric around 1 (0.15, 0.35, 1, 0.35, 0.15).
            // Position 22 zeroes every weight except the middle one, lowers the second integer
            // from 6 to 5, and sets the flag.
            return new DamageWithFixedComboA(3, 6, 0.15f, 0.35f, 1f, 0.35f, 0.15f, false);
        },
        delegate()
        {
            return new DamageWithFixedComboA(3, 5, 0f, 0f, 1f, 0f, 0f, true);
        },
        delegate()
        {
            // Positions 23 and 24 repeat 21 and 22 through the V2 class with an extra trailing
            // true; 438, near the end, uses the same arguments as 23.
            return new DamageWithFixedComboV2A(3, 6, 0.15f, 0.35f, 1f, 0.35f, 0.15f, false, true);
        },
        delegate()
        {
            return new DamageWithFixedComboV2A(3, 5, 0f, 0f, 1f, 0f, 0f, true, true);
        },
        delegate()
        {
            // Positions 25 to 29 take 1, 4, 5, 3 and 2, in that order. Positions 30 to 34 and the
            // groups at 439 and 445 list the same values in the same order; 133 and 134 add 8 to
            // the set.
            return new ReducePlayerRaceAttackEA(1);
        },
        delegate()
        {
            return new ReducePlayerRaceAttackEA(4);
        },
        delegate()
        {
            return new ReducePlayerRaceAttackEA(5);
        },
        delegate()
        {
            return new ReducePlayerRaceAttackEA(3);
        },
        delegate()
        {
            return new ReducePlayerRaceAttackEA(2);
        },
        delegate()
        {
            // Positions 30 to 34 share 0.4, 3 and 1 after the first argument; the groups at 439 to
            // 450 change those to 0.2, 3 and 2.
            return new IncreaseAttackBaseOnPlayerRaceEA(1, 0.4f, 3f, 1f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(4, 0.4f, 3f, 1f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(5, 0.4f, 3f, 1f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(3, 0.4f, 3f, 1f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(2, 0.4f, 3f, 1f);
        },
        delegate()
        {
            // Positions 35 to 37 pass 0.7, 0.4 and 0.5, not in ascending order. Positions 72 to 74
            // add 0.3, 0.8 and 0.9. Positions 161 to 172 repeat 0.3, 0.5, 0.7 and 0.9 with the
            // integer at 4, then 8, then 0.
            return new HPPercentAttackEA(0.7f, 2, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.4f, 2, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.5f, 2, false);
        },
        delegate()
        {
            // Position 38. Other LimitedMoveGemTime entries are at 230 and at 293 to 295, where
            // they take 10, 15 and 20.
            return new LimitedMoveGemTime(2f);
        },
        delegate()
        {
            // Position 39 is the first MultiEnemyAttributeEA and the only form here, besides 298,
            // that takes integers; later ones pass EnemyAttribute objects. Positions 4 and 38 of
            // this table hold CannotDamageIfHasChild and LimitedMoveGemTime(2f); how the integers
            // are used is defined in MultiEnemyAttributeEA.
            return new MultiEnemyAttributeEA(new int[] { 4, 38 }, IconIndex.NONE);
        },
        delegate()
        {
            return new PoisonEA(0.2f, false);
        },
        delegate()
        {
            return new PoisonEA(0.3f, true);
        },
        delegate()
        {
            return new PoisonEA(0.4f, true);
        },
        delegate()
        {
            return new PoisonEA(0.5f, true);
        },
        delegate()
        {
            return new RetributeEA(0.35f, 1, false, false, -1f);
        },
        delegate()
        {
            // Position 45 passes zero for both arguments. The combined entries at 292 and 353 to
            // 362 set one of the two to a nonzero value and pair it with an attack increase keyed
            // on that same value.
            return new BlockActiveSkillEA(0, 0);
        },
        delegate()
        {
            return new BlockSomeActiveSkillEA(3, 7);
        },
        delegate()
        {
            return new BlockSomeActiveSkillEA(2, 5);
        },
        delegate()
        {
            // Position 48; FullyRecoverEachRoundEA is also nested inside the combined entries at
            // 284 and 287.
            return new FullyRecoverEachRoundEA();
        },
        delegate()
        {
            return new DarkSpaceEA();
        },
        delegate()
        {
            // Position 50; the same class is paired with DamageSelf_EA at 321 to 325.
            return new BlockEnemyStatusEA();
        },
        delegate()
        {
            return new IgnorePassiveSkillEA();
        },
        delegate()
        {
            return new BlockDamageUntilAttack();
        },
        delegate()
        {
            // Positions 53 to 58 step the first argument from 1 to 6 with every flag false.
            // Positions 114 to 117 set the first flag for 3 to 6, and 173 to 176 set the second.
            // Positions 278 to 281, 305, 417 and 418 reach 7, 8, 9, 10 and 20.
            return new FixedComboSimple(1, false, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(2, false, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(3, false, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(4, false, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(5, false, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(6, false, false, false);
        },
        delegate()
        {
            return new PreEmptiveStrikeEA();
        },
        delegate()
        {
            return new MultiAttackEA(3);
        },
        delegate()
        {
            // Positions 61 to 65 step the argument from 2 to 6 with nothing else varying.
            return new RemoveAllPlayerSkillEA(2);
        },
        delegate()
        {
            return new RemoveAllPlayerSkillEA(3);
        },
        delegate()
        {
            return new RemoveAllPlayerSkillEA(4);
        },
        delegate()
        {
            return new RemoveAllPlayerSkillEA(5);
        },
        delegate()
        {
            return new RemoveAllPlayerSkillEA(6);
        },
        delegate()
        {
            // Positions 66 to 68 take 1 to 3 with both flags false. Positions 310 and 311 add 4
            // and 5, and 350 to 352 repeat 1 to 3 with the first flag true.
            return new FixedShapeEA(1, false, false);
        },
        delegate()
        {
            return new FixedShapeEA(2, false, false);
        },
        delegate()
        {
            return new FixedShapeEA(3, false, false);
        },
        delegate()
        {
            // Position 69 is the only CanOnlyDamageIfBelowHP entry, built with 0.5.
            return new CanOnlyDamageIfBelowHP(0.5f);
        },
        delegate()
        {
            return new OnlySameElementLv2CanDamage();
        },
        delegate()
        {
            // Position 71 is the only AlterElementDamageEA entry, built with the pair 1 and 0.5.
            return new AlterElementDamageEA(1f, 0.5f);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.3f, 2, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.8f, 2, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.9f, 2, false);
        },
        delegate()
        {
            // Positions 75 to 77 pass the element lists {1,2,3}, {4,5} and {1,2,3,4,5} with an
            // empty second array and zeros after it. Later entries of this class and of its
            // RuntimeShow variant vary the second array, the first integer (0 to 5), the second
            // integer (0 to 5000) and the final float (0 to 0.3).
            return new EatSomeElementGemCanAttack(new int[] { 1, 2, 3 }, new int[0], 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[] { 4, 5 }, new int[0], 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[] { 1, 2, 3, 4, 5 }, new int[0], 0, 0, 0f);
        },
        delegate()
        {
            // Positions 78 to 80 use 5000, 10000 and 20000 with every flag false, and 124 to 126
            // repeat them with the first flag true. Positions 151 to 160 and 179 to 181 also set
            // the third flag and use 4, 8 and 0 as the integer.
            return new SelfExplosion(5000f, false, false, false, 2, false);
        },
        delegate()
        {
            return new SelfExplosion(10000f, false, false, false, 2, false);
        },
        delegate()
        {
            return new SelfExplosion(20000f, false, false, false, 2, false);
        },
        delegate()
        {
            // Positions 81 to 83 use 4000, 5000 and 6000; 277 nests one with 9999999, and 436
            // nests one with 100000000.
            return new PreEmptiveHealPlayerHP_EA(4000f);
        },
        delegate()
        {
            return new PreEmptiveHealPlayerHP_EA(5000f);
        },
        delegate()
        {
            return new PreEmptiveHealPlayerHP_EA(6000f);
        },
        delegate()
        {
            // Positions 84 to 86 step the amount by 1000 from 2000, each with 2 as the second
            // argument.
            return new HealPlayerHP_EA(2000f, 2);
        },
        delegate()
        {
            return new HealPlayerHP_EA(3000f, 2);
        },
        delegate()
        {
            return new HealPlayerHP_EA(4000f, 2);
        },
        delegate()
        {
            return new PreEmptiveChargePlayerSkill_EA();
        },
        delegate()
        {
            // Positions 88 and 89 take 3 and 4; position 87 builds the argument-less pre-emptive
            // form.
            return new ChargePlayerSkill_EA(3);
        },
        delegate()
        {
            return new ChargePlayerSkill_EA(4);
        },
        delegate()
        {
            return new PreEmptiveResetPuzzle_EA();
        },
        delegate()
        {
            // Positions 91 and 92 take 2 and 3; position 90 builds the argument-less pre-emptive
            // form.
            return new ResetPuzzle_EA(2);
        },
        delegate()
        {
            return new ResetPuzzle_EA(3);
        },
        delegate()
        {
            // Positions 93 to 95 raise the first argument by 0.1 from 0.2 with the flag off; 127
            // and 130 keep 0.2, turn the flag on, and pass 5 and 10.
            return new CanSurviveWhenHPOverEA(0.2f, false, 0f);
        },
        delegate()
        {
            return new CanSurviveWhenHPOverEA(0.3f, false, 0f);
        },
        delegate()
        {
            return new CanSurviveWhenHPOverEA(0.4f, false, 0f);
        },
        delegate()
        {
            return new DisablePassiveSkillEA();
        },
        delegate()
        {
            // Positions 97 to 99 pass 0.05, 0.1 and 0.15 with 4; 118 to 120 and 121 to 123 repeat
            // the same floats with 3 and with 5.
            return new HidedGemEA(0.05f, 4);
        },
        delegate()
        {
            return new HidedGemEA(0.1f, 4);
        },
        delegate()
        {
            return new HidedGemEA(0.15f, 4);
        },
        delegate()
        {
            // Positions 100 to 105 run the first argument from 1 to 6 with the flag false and -1
            // last. Positions 106 to 111 repeat them with the flag true, and 244 to 248 run 1 to 5
            // with the flag false and 6 last.
            return new ChangePuzzleGem_EA(1, 1, false, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(2, 1, false, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(3, 1, false, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(4, 1, false, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(5, 1, false, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(6, 1, false, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(1, 1, true, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(2, 1, true, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(3, 1, true, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(4, 1, true, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(5, 1, true, -1);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(6, 1, true, -1);
        },
        delegate()
        {
            // Position 112 is the only entry that uses this class.
            return new HpFullChargeAndPowerUpIfDie_EA(2f, 1);
        },
        delegate()
        {
            // Position 113; the same attribute is nested at 326 beside BlockActiveSkillEA(0, 0).
            return new PreEmptive1HPEA();
        },
        delegate()
        {
            return new FixedComboSimple(3, true, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(4, true, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(5, true, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(6, true, false, false);
        },
        delegate()
        {
            return new HidedGemEA(0.05f, 3);
        },
        delegate()
        {
            return new HidedGemEA(0.1f, 3);
        },
        delegate()
        {
            return new HidedGemEA(0.15f, 3);
        },
        delegate()
        {
            return new HidedGemEA(0.05f, 5);
        },
        delegate()
        {
            return new HidedGemEA(0.1f, 5);
        },
        delegate()
        {
            return new HidedGemEA(0.15f, 5);
        },
        delegate()
        {
            return new SelfExplosion(5000f, true, false, false, 2, false);
        },
        delegate()
        {
            return new SelfExplosion(10000f, true, false, false, 2, false);
        },
        delegate()
        {
            return new SelfExplosion(20000f, true, false, false, 2, false);
        },
        delegate()
        {
            return new CanSurviveWhenHPOverEA(0.2f, true, 5f);
        },
        delegate()
        {
            // Positions 128 and 129 differ only in the flag, true first.
            return new CannotDamageWithLv2Gem(true);
        },
        delegate()
        {
            return new CannotDamageWithLv2Gem(false);
        },
        delegate()
        {
            return new CanSurviveWhenHPOverEA(0.2f, true, 10f);
        },
        delegate()
        {
            return new CanDamageWith5MoreGem();
        },
        delegate()
        {
            return new CanDamageWith5LessGem();
        },
        delegate()
        {
            // Position 133 adds the value 8 to the set used at 25 to 29, and 134 does the same for
            // 30 to 34.
            return new ReducePlayerRaceAttackEA(8);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(8, 0.4f, 3f, 1f);
        },
        delegate()
        {
            // Positions 135 to 139 run 1 to 5 with 0.25; 140 to 145 do the same for the
            // except-race class in the order 1, 2, 4, 5, 8, 3.
            return new ReducePlayerAttackExceptElementEA(1, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptElementEA(2, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptElementEA(3, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptElementEA(4, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptElementEA(5, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptRaceEA(1, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptRaceEA(2, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptRaceEA(4, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptRaceEA(5, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptRaceEA(8, 0.25f);
        },
        delegate()
        {
            return new ReducePlayerAttackExceptRaceEA(3, 0.25f);
        },
        delegate()
        {
            // Position 146 is the only entry of this class and takes no arguments.
            return new DecreaseEnemyDefenceWhenPlayerLowHP();
        },
        delegate()
        {
            // Positions 147 to 150 pass 0.2, 0.1, 0.25 and 0.5. That order is unrelated to size,
            // so read the value from the entry, not from its place in the group.
            return new LimitBaseAttackEA(0.2f);
        },
        delegate()
        {
            return new LimitBaseAttackEA(0.1f);
        },
        delegate()
        {
            return new LimitBaseAttackEA(0.25f);
        },
        delegate()
        {
            return new LimitBaseAttackEA(0.5f);
        },
        delegate()
        {
            return new SelfExplosion(2000f, true, false, false, 2, false);
        },
        delegate()
        {
            return new SelfExplosion(5000f, true, false, true, 4, false);
        },
        delegate()
        {
            return new SelfExplosion(10000f, true, false, true, 4, false);
        },
        delegate()
        {
            return new SelfExplosion(20000f, true, false, true, 4, false);
        },
        delegate()
        {
            return new SelfExplosion(5000f, true, false, true, 8, false);
        },
        delegate()
        {
            return new SelfExplosion(10000f, true, false, true, 8, false);
        },
        delegate()
        {
            return new SelfExplosion(20000f, true, false, true, 8, false);
        },
        delegate()
        {
            return new SelfExplosion(5000f, true, false, true, 0, false);
        },
        delegate()
        {
            return new SelfExplosion(10000f, true, false, true, 0, false);
        },
        delegate()
        {
            return new SelfExplosion(20000f, true, false, true, 0, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.3f, 4, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.5f, 4, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.7f, 4, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.9f, 4, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.3f, 8, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.5f, 8, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.7f, 8, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.9f, 8, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.3f, 0, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.5f, 0, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.7f, 0, false);
        },
        delegate()
        {
            return new HPPercentAttackEA(0.9f, 0, false);
        },
        delegate()
        {
            return new FixedComboSimple(3, false, true, false);
        },
        delegate()
        {
            return new FixedComboSimple(4, false, true, false);
        },
        delegate()
        {
            return new FixedComboSimple(5, false, true, false);
        },
        delegate()
        {
            return new FixedComboSimple(6, false, true, false);
        },
        delegate()
        {
            // Positions 177 and 178 use 2 and 3 as the first argument with the same 0.2.
            return new IncreaseAttackWhenLowHP_StraightCurve_EA(2f, 0.2f);
        },
        delegate()
        {
            return new IncreaseAttackWhenLowHP_StraightCurve_EA(3f, 0.2f);
        },
        delegate()
        {
            return new SelfExplosion(2000f, true, false, true, 4, false);
        },
        delegate()
        {
            return new SelfExplosion(2000f, true, false, true, 8, false);
        },
        delegate()
        {
            return new SelfExplosion(2000f, true, false, true, 0, false);
        },
        delegate()
        {
            // Position 182 collects three outcomes in a list and converts them to an array, which
            // keeps the order they were added in; its condition argument is null.
            List<SkillOutcome> outcomes = new List<SkillOutcome>();
            outcomes.Add(new SO_BossChangeElementContinuous(new int[]
                {
                    1,
                    2,
                    3
                }, 1));
            outcomes.Add(new SO_CanNotEraseElement());
            outcomes.Add(new SO_AlterElementDamage(new int[]
                {
                    4,
                    5
                }, 0.5f));
            // The cast gives null a static type, so the call binds to the constructor taking a
            // SkillCondition array even where other overloads accept a different parameter type in
            // that place.
            return new GenericEA(IconIndex.ICON086, (SkillCondition[])null, outcomes.ToArray());
        },
        delegate()
        {
            // Positions 183 and 184 differ only in the flag; position 452, at the very end,
            // repeats 183.
            return new KillEnemyByOrderEA(false);
        },
        delegate()
        {
            return new KillEnemyByOrderEA(true);
        },
        delegate()
        {
            // Positions 185 and 186 pass 20 and 1 where 8 to 10 passed 29 and 2; the first
            // argument again equals the position.
            return new BombGemV2EA(185, true, null, false, -1f, 20, 1, true, false, null, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(186, false, null, false, -1f, 20, 1, true, false, null, true, null);
        },
        delegate()
        {
            // Position 187 uses BombGemEA rather than BombGemV2EA, so no BombGemV2EA carries 187;
            // position 204 builds another BombGemEA, with null.
            return new BombGemEA(new SO_PlayerDamageTakenWhenCalled(-3000f, true));
        },
        delegate()
        {
            return new BombGemV2EA(188, false, new SO_PlayerDamageTakenWhenCalled(-3000f, true), false, -1f, 20, 1, true, false, null, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(189, true, new SO_PlayerDamageTakenWhenCalled(-3000f, true), false, -1f, 20, 1, true, false, null, true, null);
        },
        delegate()
        {
            // Positions 190 to 196 run 300, 500, 1000, 2000, 3000, 4000 and 5000 with the flag
            // off; 205 to 211 repeat the same amounts with it on.
            return new CombustionEA(300f, false);
        },
        delegate()
        {
            return new CombustionEA(500f, false);
        },
        delegate()
        {
            return new CombustionEA(1000f, false);
        },
        delegate()
        {
            return new CombustionEA(2000f, false);
        },
        delegate()
        {
            return new CombustionEA(3000f, false);
        },
        delegate()
        {
            return new CombustionEA(4000f, false);
        },
        delegate()
        {
            return new CombustionEA(5000f, false);
        },
        delegate()
        {
            // Positions 197 and 198 pass all five elements with 3 and 4 as the first integer; 227
            // and 228 repeat them in the RuntimeShow class.
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 3, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 4, 0, 0f);
        },
        delegate()
        {
            // Positions 199 to 203 give each element its own entry in the second array. The first
            // array is {1,2,3} for elements 1 to 3 and {4,5} for elements 4 and 5.
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3
            }, new int[]
            {
                1
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3
            }, new int[]
            {
                2
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3
            }, new int[]
            {
                3
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                4,
                5
            }, new int[]
            {
                4
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                4,
                5
            }, new int[]
            {
                5
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new BombGemEA(null);
        },
        delegate()
        {
            return new CombustionEA(300f, true);
        },
        delegate()
        {
            return new CombustionEA(500f, true);
        },
        delegate()
        {
            return new CombustionEA(1000f, true);
        },
        delegate()
        {
            return new CombustionEA(2000f, true);
        },
        delegate()
        {
            return new CombustionEA(3000f, true);
        },
        delegate()
        {
            return new CombustionEA(4000f, true);
        },
        delegate()
        {
            return new CombustionEA(5000f, true);
        },
        delegate()
        {
            // Positions 212 to 226 go through first arguments 1 to 5, each with (5, 1), (10, 2)
            // and (15, 3); 255 to 257 extend this to 6. Positions 258 to 275 use (6, 1), (9, 2)
            // and (12, 3) for 1 to 6, and 387 to 396 use 25 and 30 with 3.
            return new EatEnoughtElementGemCanAttack(1, 5, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 10, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 15, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 5, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 10, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 15, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 5, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 10, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 15, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 5, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 10, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 15, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 5, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 10, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 15, 3);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 3, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 4, 0, 0f);
        },
        delegate()
        {
            // Position 229 starts a group with 231 to 236 and 243. Each passes a fractional amount
            // (-0.2 or -0.3) with false, 1000 as the fifth argument and a filled tenth argument,
            // and leaves the last argument null.
            return new BombGemV2EA(229, true, new SO_PlayerDamageTakenWhenCalled(-0.2f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            // Position 230 sits among the BombGemV2EA entries and passes a time far above the 2,
            // 10, 15 and 20 used at 38 and 293 to 295.
            return new LimitedMoveGemTime(2.14748365E+09f);
        },
        delegate()
        {
            return new BombGemV2EA(231, true, new SO_PlayerDamageTakenWhenCalled(-0.2f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(232, true, new SO_PlayerDamageTakenWhenCalled(-0.2f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(233, true, new SO_PlayerDamageTakenWhenCalled(-0.2f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(234, true, new SO_PlayerDamageTakenWhenCalled(-0.3f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(235, true, new SO_PlayerDamageTakenWhenCalled(-0.3f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            return new BombGemV2EA(236, true, new SO_PlayerDamageTakenWhenCalled(-0.3f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            // Positions 237 to 242 pick three elements each, always including the one in the
            // second array: 4 at 237 to 239 and 5 at 240 to 242.
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                4
            }, new int[]
            {
                4
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                3,
                4
            }, new int[]
            {
                4
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                2,
                3,
                4
            }, new int[]
            {
                4
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                5
            }, new int[]
            {
                5
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                3,
                5
            }, new int[]
            {
                5
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                2,
                3,
                5
            }, new int[]
            {
                5
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new BombGemV2EA(243, true, new SO_PlayerDamageTakenWhenCalled(-0.3f, false), false, 1000f, 29, 2, true, true, new SkillOutcome[] { new SO_BossAllDamage1ExceptRecover() }, true, null);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(1, 1, false, 6);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(2, 1, false, 6);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(3, 1, false, 6);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(4, 1, false, 6);
        },
        delegate()
        {
            return new ChangePuzzleGem_EA(5, 1, false, 6);
        },
        delegate()
        {
            // Positions 249 to 251 pass 5, 15 and 20.
            return new CountHitAttackEA(5);
        },
        delegate()
        {
            return new CountHitAttackEA(15);
        },
        delegate()
        {
            return new CountHitAttackEA(20);
        },
        delegate()
        {
            return new HideGemsWhenDead();
        },
        delegate()
        {
            return new MustKillTogetherV2();
        },
        delegate()
        {
            return new FullyRecoverEachRoundForAllEA();
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(6, 5, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(6, 10, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(6, 15, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 6, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 9, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 12, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 6, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 9, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 12, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 6, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 9, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 12, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 6, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 9, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 12, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 6, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 9, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 12, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(6, 6, 1);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(6, 9, 2);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(6, 12, 3);
        },
        delegate()
        {
            // Position 276 is the only entry of this class.
            return new MoreMoveGemTimeMoreEnemyAttack(0.5f, 3000f);
        },
        delegate()
        {
            // Position 277 nests two attributes under one icon. Its heal amount is far above the
            // 4000 to 6000 used by the standalone entries at 81 to 83.
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new CanOnlyBeAttackedWhenPlayerNotFullHP(),
                new PreEmptiveHealPlayerHP_EA(9999999f)
            }, IconIndex.ICON085);
        },
        delegate()
        {
            // Positions 278 to 281 take 7 and 8 as the first argument, each with the last flag off
            // and then on.
            return new FixedComboSimple(7, true, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(7, true, false, true);
        },
        delegate()
        {
            return new FixedComboSimple(8, true, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(8, true, false, true);
        },
        delegate()
        {
            // Positions 282 and 284 both use MoreAttackTimeMoreDamage: false on its own, and true
            // inside a combined entry with FullyRecoverEachRoundEA.
            return new MoreAttackTimeMoreDamage(false);
        },
        delegate()
        {
            return new IncreaseAttackWhenLowHPEA(true, 0.3f, true);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new MoreAttackTimeMoreDamage(true),
                new FullyRecoverEachRoundEA()
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new HideAllGemWhenEndMoveGem();
        },
        delegate()
        {
            // Positions 286, 296 and 297 cover the flag pairs (false, false), (true, false) and
            // (true, true).
            return new HideAllGemWhenStartMoveGem(false, false);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new FullyRecoverEachRoundEA(),
                new AlwaysDamageOne_EA()
            }, IconIndex.ICON161);
        },
        delegate()
        {
            return new OnlyInstantSkillCanDamage_EA();
        },
        delegate()
        {
            return new SouldNotEatLightDark_EA();
        },
        delegate()
        {
            return new HideEnemy_EA();
        },
        delegate()
        {
            return new Succession_EA();
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(5, 0),
                new IncreaseAttackBaseOnPlayerRaceEA(5, 0.4f, 3f, 1f)
            }, IconIndex.ICON030);
        },
        delegate()
        {
            return new LimitedMoveGemTime(10f);
        },
        delegate()
        {
            return new LimitedMoveGemTime(15f);
        },
        delegate()
        {
            return new LimitedMoveGemTime(20f);
        },
        delegate()
        {
            return new HideAllGemWhenStartMoveGem(true, false);
        },
        delegate()
        {
            return new HideAllGemWhenStartMoveGem(true, true);
        },
        delegate()
        {
            // Position 298 uses the integer form, like 39. Positions 8 and 290 of this table hold
            // BombGemV2EA(8, ...) and HideEnemy_EA.
            return new MultiEnemyAttributeEA(new int[] { 8, 290 }, IconIndex.NONE);
        },
        delegate()
        {
            // Positions 299 to 304 pair a distinct icon with first arguments 1 to 6 and the same
            // shield outcome. Positions 306 to 308 continue with 7 to 9, with the second flag set,
            // inside combined entries that also hold AddMoveGemTimeEA(3f).
            return new GenericEA(IconIndex.ICON064, new SC_NumComboAte(1, false, false, false), new SO_BossShield());
        },
        delegate()
        {
            return new GenericEA(IconIndex.ICON065, new SC_NumComboAte(2, false, false, false), new SO_BossShield());
        },
        delegate()
        {
            return new GenericEA(IconIndex.ICON066, new SC_NumComboAte(3, false, false, false), new SO_BossShield());
        },
        delegate()
        {
            return new GenericEA(IconIndex.ICON067, new SC_NumComboAte(4, false, false, false), new SO_BossShield());
        },
        delegate()
        {
            return new GenericEA(IconIndex.ICON068, new SC_NumComboAte(5, false, false, false), new SO_BossShield());
        },
        delegate()
        {
            return new GenericEA(IconIndex.ICON069, new SC_NumComboAte(6, false, false, false), new SO_BossShield());
        },
        delegate()
        {
            return new FixedComboSimple(20, true, false, false);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new GenericEA(IconIndex.ICON163, new SC_NumComboAte(7, false, true, false), new SO_BossShield()),
                new AddMoveGemTimeEA(3f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new GenericEA(IconIndex.ICON164, new SC_NumComboAte(8, false, true, false), new SO_BossShield()),
                new AddMoveGemTimeEA(3f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new GenericEA(IconIndex.ICON185, new SC_NumComboAte(9, false, true, false), new SO_BossShield()),
                new AddMoveGemTimeEA(3f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            // Position 309 passes two arrays of equal length that pair up by index: the first
            // rises 0.2, 0.5, 0.7, 0.9999999 while the second falls 20, 6, 3, 2. Changing one
            // array without the other breaks that pairing.
            return new IncreaseAttackWhenLowHPEA_V3(new float[]
            {
                0.2f,
                0.5f,
                0.7f,
                0.9999999f
            }, new float[]
            {
                20f,
                6f,
                3f,
                2f
            }, -1f, false);
        },
        delegate()
        {
            return new FixedShapeEA(4, false, true);
        },
        delegate()
        {
            return new FixedShapeEA(5, false, false);
        },
        delegate()
        {
            // Positions 312 to 320 use the same elements in both arrays. The plain and RuntimeShow
            // classes alternate for first integers 2, 3 and 4, and 320 alone reaches 5.
            return new EatSomeElementGemCanAttack(new int[]
            {
                4,
                5
            }, new int[]
            {
                4,
                5
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 2, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 2, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3
            }, new int[]
            {
                1,
                2,
                3
            }, 0, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 3, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 3, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttack(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 4, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 4, 0, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, 5, 0, 0f);
        },
        delegate()
        {
            // Positions 321 to 325 pass 50, 25, 20, 10 and 5 to DamageSelf_EA, each combined with
            // BlockEnemyStatusEA.
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new DamageSelf_EA(50, false),
                new BlockEnemyStatusEA()
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new DamageSelf_EA(25, false),
                new BlockEnemyStatusEA()
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new DamageSelf_EA(20, false),
                new BlockEnemyStatusEA()
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new DamageSelf_EA(10, false),
                new BlockEnemyStatusEA()
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new DamageSelf_EA(5, false),
                new BlockEnemyStatusEA()
            }, IconIndex.NONE);
        },
        delegate()
        {
            // Position 326 combines two attributes that also exist alone, at 113 and 45.
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new PreEmptive1HPEA(),
                new BlockActiveSkillEA(0, 0)
            }, IconIndex.ICON161);
        },
        delegate()
        {
            // Positions 327 to 336 pass all five elements with 1000 to 5000 as the second integer:
            // first with 0 as the first integer, then with 4.
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 0, 1000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 0, 2000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 0, 3000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 0, 4000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 0, 5000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 4, 1000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 4, 2000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 4, 3000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 4, 4000, 0f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[] { 1, 2, 3, 4, 5 }, new int[0], 4, 5000, 0f);
        },
        delegate()
        {
            // Positions 337 to 340 set the final float: 0.1 and 0.2 with 3, then 0.2 and 0.3 with
            // 4.
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 3, 0, 0.1f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 3, 0, 0.2f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 4, 0, 0.2f);
        },
        delegate()
        {
            return new EatSomeElementGemCanAttackRuntimeShow(new int[]
            {
                1,
                2,
                3,
                4,
                5
            }, new int[0], 4, 0, 0.3f);
        },
        delegate()
        {
            // Positions 341 to 349 each pair OnlyLv2CanDamage(false) with a second attribute.
            // Positions 341 to 347 use RetributeEA; from 344 on, its two flags become (true,
            // false) and its last float equals its first. Positions 348 and 349 use
            // RecoverEachRoundEA.
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(1f, 1, true, true, -1f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(0.5f, 2, true, true, -1f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(0.25f, 2, true, true, -1f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(0.5f, 1, true, false, 0.5f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(0.4f, 1, true, false, 0.4f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(0.3f, 1, true, false, 0.3f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RetributeEA(0.2f, 1, true, false, 0.2f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RecoverEachRoundEA(0.1f, true, true, 0.5f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new OnlyLv2CanDamage(false),
                new RecoverEachRoundEA(0.05f, true, true, 0.5f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new FixedShapeEA(1, true, false);
        },
        delegate()
        {
            return new FixedShapeEA(2, true, false);
        },
        delegate()
        {
            return new FixedShapeEA(3, true, false);
        },
        delegate()
        {
            // Positions 353 to 357 put the value in BlockActiveSkillEA's first argument and match
            // it in the race-based attack increase, in the order 1, 2, 8, 4, 3.
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(1, 0),
                new IncreaseAttackBaseOnPlayerRaceEA(1, 0.4f, 3f, 1f)
            }, IconIndex.ICON056);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(2, 0),
                new IncreaseAttackBaseOnPlayerRaceEA(2, 0.4f, 3f, 1f)
            }, IconIndex.ICON052);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(8, 0),
                new IncreaseAttackBaseOnPlayerRaceEA(8, 0.4f, 3f, 1f)
            }, IconIndex.ICON053);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(4, 0),
                new IncreaseAttackBaseOnPlayerRaceEA(4, 0.4f, 3f, 1f)
            }, IconIndex.ICON055);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(3, 0),
                new IncreaseAttackBaseOnPlayerRaceEA(3, 0.4f, 3f, 1f)
            }, IconIndex.ICON054);
        },
        delegate()
        {
            // From 358 to 362 the value moves to BlockActiveSkillEA's second argument and pairs
            // with IncreaseAttackBaseOnPlayerElementEA, which takes three arguments instead of
            // four.
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(0, 1),
                new IncreaseAttackBaseOnPlayerElementEA(1, 0.4f, 3f)
            }, IconIndex.ICON183);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(0, 2),
                new IncreaseAttackBaseOnPlayerElementEA(2, 0.4f, 3f)
            }, IconIndex.ICON181);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(0, 3),
                new IncreaseAttackBaseOnPlayerElementEA(3, 0.4f, 3f)
            }, IconIndex.ICON184);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(0, 4),
                new IncreaseAttackBaseOnPlayerElementEA(4, 0.4f, 3f)
            }, IconIndex.ICON182);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new BlockActiveSkillEA(0, 5),
                new IncreaseAttackBaseOnPlayerElementEA(5, 0.4f, 3f)
            }, IconIndex.ICON180);
        },
        delegate()
        {
            // Positions 363 and 364 pass 0 as the amount with the last flag true and differ only
            // in the first flag.
            return new SelfExplosion(0f, true, false, false, 2, true);
        },
        delegate()
        {
            return new SelfExplosion(0f, false, false, false, 2, true);
        },
        delegate()
        {
            // Position 365 passes 1 with the last flag true; every other HPPercentAttackEA entry
            // leaves that flag false.
            return new HPPercentAttackEA(1f, 2, true);
        },
        delegate()
        {
            // Positions 366 to 368 pair ChangeToTargetGemAndOther_EA with EatGemHurtPlayer,
            // EatGemHealEnemy or EatGemLessMoveTime, whose first argument matches its own (2, 1
            // and 3).
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new ChangeToTargetGemAndOther_EA(2, 1),
                new EatGemHurtPlayer(2, 0.02f, 0.1f, 0.8f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new ChangeToTargetGemAndOther_EA(1, 1),
                new EatGemHealEnemy(1, 0.02f, 0.1f, 0.8f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new MultiEnemyAttributeEA(new EnemyAttribute[]
            {
                new ChangeToTargetGemAndOther_EA(3, 1),
                new EatGemLessMoveTime(3, 0.2f, 1f)
            }, IconIndex.NONE);
        },
        delegate()
        {
            return new RemoveAllPlayerStatusEA();
        },
        delegate()
        {
            // Positions 370 to 377 pass null as the tenth argument and put one outcome in the last
            // array instead. Position 375 sets the second argument to false and the seventh to 0,
            // and 376 sets the eleventh to true.
            return new BombGemV2EA(370, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_PlayerNotReduceCDBombBoss(false, 0) });
        },
        delegate()
        {
            return new BombGemV2EA(371, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_PlayerAttackZeroBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(372, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_DamagePlayerBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(373, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_HealBossBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(374, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_GemCannotBeChangedBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(375, false, null, false, -1f, 29, 0, true, false, null, false, new SkillOutcome[] { new SO_PlayerNotReduceCDBombBoss(true, 4) });
        },
        delegate()
        {
            return new BombGemV2EA(376, true, null, false, -1f, 29, 2, true, false, null, true, new SkillOutcome[] { new SO_BlockActiveSkillBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(377, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_ChangeAllGemBombBoss() });
        },
        delegate()
        {
            return new Block5GemWillDropLv2_EA();
        },
        delegate()
        {
            // Positions 379 and 380 differ only in the first flag.
            return new PlayerHP1WhenBossDead(true, false);
        },
        delegate()
        {
            return new PlayerHP1WhenBossDead(false, false);
        },
        delegate()
        {
            // Position 381 passes -1 with the flag true; 382 to 386 pass 100 to 1000 with it
            // false. All six use 6.
            return new MovingGemBossSkill(-1f, true, 6);
        },
        delegate()
        {
            return new MovingGemBossSkill(100f, false, 6);
        },
        delegate()
        {
            return new MovingGemBossSkill(200f, false, 6);
        },
        delegate()
        {
            return new MovingGemBossSkill(500f, false, 6);
        },
        delegate()
        {
            return new MovingGemBossSkill(800f, false, 6);
        },
        delegate()
        {
            return new MovingGemBossSkill(1000f, false, 6);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 25, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 25, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 25, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 25, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 25, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(1, 30, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(2, 30, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(3, 30, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(4, 30, 3);
        },
        delegate()
        {
            return new EatEnoughtElementGemCanAttack(5, 30, 3);
        },
        delegate()
        {
            // Positions 397 to 401 use 1 to 5, each with 1; the combined entries at 366 to 368
            // nest the same calls for 2, 1 and 3.
            return new ChangeToTargetGemAndOther_EA(1, 1);
        },
        delegate()
        {
            return new ChangeToTargetGemAndOther_EA(2, 1);
        },
        delegate()
        {
            return new ChangeToTargetGemAndOther_EA(3, 1);
        },
        delegate()
        {
            return new ChangeToTargetGemAndOther_EA(4, 1);
        },
        delegate()
        {
            return new ChangeToTargetGemAndOther_EA(5, 1);
        },
        delegate()
        {
            // Positions 402 to 409 extend the 370 group. Positions 402 and 403 pass 30 to
            // SO_PlayerNotReduceCDBombBoss with each flag value, and 404 to 409 use 1, 2 and 3 as
            // the seventh argument for two outcome classes.
            return new BombGemV2EA(402, true, null, false, -1f, 29, 0, true, false, null, false, new SkillOutcome[] { new SO_PlayerNotReduceCDBombBoss(false, 30) });
        },
        delegate()
        {
            return new BombGemV2EA(403, true, null, false, -1f, 29, 0, true, false, null, false, new SkillOutcome[] { new SO_PlayerNotReduceCDBombBoss(true, 30) });
        },
        delegate()
        {
            return new BombGemV2EA(404, true, null, false, -1f, 29, 1, true, false, null, false, new SkillOutcome[] { new SO_PlayerAttackZeroBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(405, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_PlayerAttackZeroBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(406, true, null, false, -1f, 29, 3, true, false, null, false, new SkillOutcome[] { new SO_PlayerAttackZeroBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(407, true, null, false, -1f, 29, 1, true, false, null, false, new SkillOutcome[] { new SO_ChangeAllGemBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(408, true, null, false, -1f, 29, 2, true, false, null, false, new SkillOutcome[] { new SO_ChangeAllGemBombBoss() });
        },
        delegate()
        {
            return new BombGemV2EA(409, true, null, false, -1f, 29, 3, true, false, null, false, new SkillOutcome[] { new SO_ChangeAllGemBombBoss() });
        },
        delegate()
        {
            // Positions 410 to 413 take 2 to 5.
            return new HaveEnoughElementAttack_EA(2);
        },
        delegate()
        {
            return new HaveEnoughElementAttack_EA(3);
        },
        delegate()
        {
            return new HaveEnoughElementAttack_EA(4);
        },
        delegate()
        {
            return new HaveEnoughElementAttack_EA(5);
        },
        delegate()
        {
            // Positions 414 to 416 and 419 to 420 put the outcome in the tenth argument and leave
            // the last one null. Across them, SO_ChangeHeartToAbsorbBombBoss gets the float pairs
            // (0.1, 0.5), (0.2, 1), (0.3, 1), (0.02, 0.5) and (0.05, 0.5).
            return new BombGemV2EA(414, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_ChangeHeartToAbsorbBombBoss(6, 0.1f, 0.5f) }, false, null);
        },
        delegate()
        {
            return new BombGemV2EA(415, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_ChangeHeartToAbsorbBombBoss(6, 0.2f, 1f) }, false, null);
        },
        delegate()
        {
            return new BombGemV2EA(416, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_ChangeHeartToAbsorbBombBoss(6, 0.3f, 1f) }, false, null);
        },
        delegate()
        {
            return new FixedComboSimple(9, true, false, false);
        },
        delegate()
        {
            return new FixedComboSimple(10, true, false, false);
        },
        delegate()
        {
            return new BombGemV2EA(419, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_ChangeHeartToAbsorbBombBoss(6, 0.02f, 0.5f) }, false, null);
        },
        delegate()
        {
            return new BombGemV2EA(420, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_ChangeHeartToAbsorbBombBoss(6, 0.05f, 0.5f) }, false, null);
        },
        delegate()
        {
            // Positions 421 to 423 return null, like 0 and 11, so these three positions yield no
            // attribute.
            return null;
        },
        delegate()
        {
            return null;
        },
        delegate()
        {
            return null;
        },
        delegate()
        {
            return new PoisonEA(0.6f, true);
        },
        delegate()
        {
            return new PoisonEA(0.7f, true);
        },
        delegate()
        {
            return new PoisonEA(0.8f, true);
        },
        delegate()
        {
            return new PoisonEA(0.9f, true);
        },
        delegate()
        {
            return new ZeroPlayerRecover_EA();
        },
        delegate()
        {
            // Positions 429 to 435 take -1 and then 1 to 6 as the first argument, with 0.1 and 3
            // fixed.
            return new EraseGemAndIncreaseAttack_EA(-1, 0.1f, 3f);
        },
        delegate()
        {
            return new EraseGemAndIncreaseAttack_EA(1, 0.1f, 3f);
        },
        delegate()
        {
            return new EraseGemAndIncreaseAttack_EA(2, 0.1f, 3f);
        },
        delegate()
        {
            return new EraseGemAndIncreaseAttack_EA(3, 0.1f, 3f);
        },
        delegate()
        {
            return new EraseGemAndIncreaseAttack_EA(4, 0.1f, 3f);
        },
        delegate()
        {
            return new EraseGemAndIncreaseAttack_EA(5, 0.1f, 3f);
        },
        delegate()
        {
            return new EraseGemAndIncreaseAttack_EA(6, 0.1f, 3f);
        },
        delegate()
        {
            // Position 436 collects its two attributes in a list and combines them; the bomb's
            // first argument, 436, again equals its position.
            List<EnemyAttribute> attributes = new List<EnemyAttribute>();
            BombGemV2EA bombGemV2EA = new BombGemV2EA(436, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_ChangeHeartToAbsorbBombSpecialBoss(6, 0.02f, 0.5f) }, false, null);
            attributes.Add(bombGemV2EA);
            attributes.Add(new PreEmptiveHealPlayerHP_EA(100000000f));
            return new MultiEnemyAttributeEA(attributes.ToArray(), IconIndex.ICON161);
        },
        delegate()
        {
            List<EnemyAttribute> attributes = new List<EnemyAttribute>();
            // Position 437 is the only BombGemV2EA in the table that fills both outcome arrays,
            // the tenth argument and the last.
            BombGemV2EA bombGemV2EA = new BombGemV2EA(437, true, null, false, -1f, 29, 0, true, false, new SkillOutcome[] { new SO_LuciferBoss() }, false, new SkillOutcome[]
                {
                    new SO_PlayerNotReduceCDBombBoss(false, 30)
                });
            attributes.Add(bombGemV2EA);
            attributes.Add(new PreEmptive_BlockPlayerSkill());
            attributes.Add(new OverrideBossElement_EA());
            // ToArray keeps insertion order, so MultiEnemyAttributeEA receives the bomb, the skill
            // block and the element override in that sequence.
            return new MultiEnemyAttributeEA(attributes.ToArray(), IconIndex.ICON161);
        },
        delegate()
        {
            // Position 438 uses the same arguments as position 23.
            return new DamageWithFixedComboV2A(3, 6, 0.15f, 0.35f, 1f, 0.35f, 0.15f, false, true);
        },
        delegate()
        {
            // Positions 439 to 444 and 445 to 450 are built with identical arguments; each group
            // runs 1, 4, 5, 3, 2 and 8.
            return new IncreaseAttackBaseOnPlayerRaceEA(1, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(4, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(5, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(3, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(2, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(8, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(1, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(4, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(5, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(3, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(2, 0.2f, 3f, 2f);
        },
        delegate()
        {
            return new IncreaseAttackBaseOnPlayerRaceEA(8, 0.2f, 3f, 2f);
        },
        delegate()
        {
            // Position 451 uses the same arguments as position 181.
            return new SelfExplosion(2000f, true, false, true, 0, false);
        },
        delegate()
        {
            // Position 452 is the last entry and repeats 183; an entry appended after it becomes
            // position 453.
            return new KillEnemyByOrderEA(false);
        }
    };
}
