/*
 * Gives an enemy an attack that selects up to 30 puzzle gems not of one kept element and passes
 * them to Puzzle.SkillChangeElement, and makes its damage to the player grow with how many gems it
 * has selected. PerformEnemyAttackFunc raises the shared counter numErasedElement,
 * AlterToPlayerDamageFunc turns it into a damage multiplier, and EndWholeRoundFunc clears it only
 * after a round in which damage was altered.
 */
using UnityEngine;
using System.Collections.Generic;

public class EraseGemAndIncreaseAttack_EA : NewEnemyAttribute
{
    readonly float _increaseDamagePerGemErased;
    readonly float _maxIncreasDamage;
    readonly int _notEraseThisElement;
    public EraseGemAndIncreaseAttack_EA(int notEraseThisElement, float increaseDamagePerGemErased = 0.1f, float maxIncreasDamage = 3f)
        : base()
    {
        _notEraseThisElement = notEraseThisElement;
        _increaseDamagePerGemErased = increaseDamagePerGemErased;
        _maxIncreasDamage = maxIncreasDamage;
    }

    int notEraseThisElement
    {
        get
        {
            // Zero or below means the kept element is the enemy's own element.
            if (_notEraseThisElement <= 0)
            {
                return _enemyInstance.mData.mElement;
            }
            return _notEraseThisElement;
        }
    }

    protected override void _Activate()
    {


        _enemyInstance.DisplayBossIcon(IconIndex.ICON161);
        SkillInstance.performEnemyAttackEvent += PerformEnemyAttackFunc;
        SkillInstance.alterToPlayerDamageEvent += AlterToPlayerDamageFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
    }

    protected override void _DeActivate()
    {

        SkillInstance.performEnemyAttackEvent -= PerformEnemyAttackFunc;
        SkillInstance.alterToPlayerDamageEvent -= AlterToPlayerDamageFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;

    }

    /// <summary>
    /// The count keeps growing across attacks until a round ends after a damage alteration.
    /// </summary>
    int numErasedElement;

    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        saveArray[saveArrayCounter++] = 1;
        saveArray[saveArrayCounter++] = numErasedElement;
    }

    public override void Load(int[] saveArray)
    {
        if (saveArray == null)
        {
            return;
        }

        numErasedElement = saveArray[0];
    }

    void PerformEnemyAttackFunc()
    {
        int aliveMonsterWeighted = notEraseThisElement;
        List<int> changeElementDownIndexBuffer = new List<int>(48);
        // Walks down from index numOfPuzzleGem - 1 for 30 gems, counting and buffering each gem
        // whose element differs from the kept one.
        for (int i = Puzzle.numOfPuzzleGem - 1, count = 0; count < 30; i--, count++)
        {
            if (Puzzle.instance.puzzleGems[i].element != aliveMonsterWeighted)
            {
                numErasedElement++;
                changeElementDownIndexBuffer.Add(i);
            }
        }
        Puzzle.SkillChangeElement(changeElementDownIndexBuffer.ToArray(), -1, false, changeElementDownIndexBuffer.Count, (int)EffectManager.EffectType3.Enemy_WeightedElementAndChangeDownGem);

    }

    bool attackedThisRound;
    void AlterToPlayerDamageFunc(ref float damage, EnemyInstance enemyInstance, int element, bool directAttack
        , int ignoreReduceDamage, bool ignoreIncreaseDamage, bool ignoreSideEffect, bool isTesting)
    {
        if (!ignoreIncreaseDamage)
        {
            // Example with defaults: 12 gems give factor 1.2 and damage × 2.2, while 40 gems give
            // 4.0, which is capped to 3, so damage × 4.
            float factor = numErasedElement * _increaseDamagePerGemErased;
            if (factor > _maxIncreasDamage)
            {
                factor = _maxIncreasDamage;
            }
            damage = damage * (1 + factor);
        }
        // This is set even when the scaling is skipped, so the round end still clears the counter.
        attackedThisRound = true;
    }
    void EndWholeRoundFunc()
    {
        if (attackedThisRound)
        {
            numErasedElement = 0;
            attackedThisRound = false;
        }
    }
}
