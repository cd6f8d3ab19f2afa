/*
 * Tracks how many gems of one element are eaten, and on each player attack multiplies the aim
 * power of monsters of that element by 1 plus the running total times a per-gem rate. EatComboFunc
 * counts matching gems during a round, PerformPlayerAttackFunc adds that count to totalNumGemAte
 * and applies the boost, and EndWholeRoundFunc zeroes the round count. A reset rule chosen by
 * isCheckAlternativeRound clears the total after rounds with too few matching gems.
 */
using UnityEngine;
using System;

/// <summary>
/// This skill increase attack for a specific element over a period of time.
/// The requirement of eating number of a specific element needed to attain the max count of attack.
/// </summary>
public class AddElementAttackBaseOnNumGemAte_PS : PassiveSkill2
{
    private PlayerMonsterInstance _caster;
    public int _numEatenUntilMax;
    private readonly float _attackRateIncreasedPerGemAte;
    public readonly int _element;
    public int _resetAttackRateIfBelowThisEatGem;
    /// <summary>
    /// Matching gems counted by EatComboFunc this round; capped during the attack and zeroed by
    /// EndWholeRoundFunc.
    /// </summary>
    public int numRightGemAteThisRound;
    /// <summary>
    /// Consecutive rounds in which no matching gem was eaten; any round with one sets it back to 0.
    /// </summary>
    public int numRoundWithoutEaten;
    private int _maxGemCountForAttackIncreasePerRound;
    public int totalNumGemAte;
    /// <summary>
    /// True: reset after two dry rounds in a row. False: reset when this round's count is below
    /// _resetAttackRateIfBelowThisEatGem.
    /// </summary>
    public bool isCheckAlternativeRound = true;
    /// <summary>
    /// Copy of isCheckAlternativeRound taken by BeforeEndWholeRoundFunc; false until that handler
    /// first runs.
    /// </summary>
    private bool tmpisCheckAlternativeRound;

    public AddElementAttackBaseOnNumGemAte_PS(int element, int numEatenUntilMax, float attackRateIncreasedPerGemAte, 
        int maxGemCountForAttackIncreasePerRound = 5, int resetAttackRateIfBelowThisEatGem=1)
    {
        this._element = element;
        this._numEatenUntilMax = numEatenUntilMax;
        this._attackRateIncreasedPerGemAte = attackRateIncreasedPerGemAte;

        this._maxGemCountForAttackIncreasePerRound = maxGemCountForAttackIncreasePerRound;
        this.type = PassiveSkill2.Type.AddElementAttackBaseOnNumGemAte_PS;
        this.groupId = PassiveSkill2.GroupId.AddElementAttackBaseOnNumGemAte_PS;
        this._resetAttackRateIfBelowThisEatGem = resetAttackRateIfBelowThisEatGem;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        _caster = caster;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.eatComboEvent += EatComboFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        // The pre-end-of-round snapshot handler is only attached when reduceEnemyRound is set at
        // activation time.
        if (RestoreGameplay.reduceEnemyRound)
        {
            SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
        }
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.eatComboEvent -= EatComboFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
    }

    private void PerformPlayerAttackFunc()
    {
        // Nothing is counted or boosted on attacks where haveMoved is false.
        if (Puzzle.protectedData.haveMoved)
        {
            if (numRightGemAteThisRound == 0)
            {
                numRoundWithoutEaten++;
            }
            else
            {
                numRoundWithoutEaten = 0;
            }

            bool displayDigital = false;

            float tmpAttackRate = 1 ;

            // The round count is overwritten with the cap, so the reset check below also sees the
            // capped value; e.g. 7 eaten with a cap of 5 adds 5.
            if (numRightGemAteThisRound >= _maxGemCountForAttackIncreasePerRound)
            {
                numRightGemAteThisRound = _maxGemCountForAttackIncreasePerRound;
            }

            totalNumGemAte += numRightGemAteThisRound;


            if (totalNumGemAte >= _numEatenUntilMax)
            {
                SkillInstance.DisplayPlayerFaceHint(_caster);

                // E.g. cap 10 and 0.05 per gem: rounds of 5 and 6 gems give totals 5 then 10 (11
                // clamped), so rates 1.25 then 1.5.
                totalNumGemAte = _numEatenUntilMax;
            }

            tmpAttackRate += totalNumGemAte * _attackRateIncreasedPerGemAte;

            if (isCheckAlternativeRound)
            {
                if (numRoundWithoutEaten >= 2)
                {
                    SkillInstance.UnDisplayPlayerFaceHint(_caster);

                    totalNumGemAte = 0;
                    tmpAttackRate = 1;
                }
            }
            else
            {
                // With the default threshold of 1, any round without a matching gem clears the
                // bonus at once.
                if (numRightGemAteThisRound < _resetAttackRateIfBelowThisEatGem)
                {
                    SkillInstance.UnDisplayPlayerFaceHint(_caster);

                    totalNumGemAte = 0;
                    tmpAttackRate = 1;
                }
            }

            if (tmpAttackRate > 1)
            {
                for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
                {
                    if (Labyrinth.LevelPlayerMonster[i].mData.mElement == this._element
                        && Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
                    {
                        Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= tmpAttackRate;
                        Labyrinth.LevelPlayerMonster[i].JumpDigital();
                        displayDigital = true;
                    }
                }
                if (displayDigital)
                {
                    Labyrinth.delayPlayerAttack = true;
                    AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
                    _caster.UsePassiveSkill();
                }
            }
        }
    }

    private void BeforeEndWholeRoundFunc()
    {
        tmpisCheckAlternativeRound = isCheckAlternativeRound;
    }

    private void EndWholeRoundFunc()
    {

        // In reduceEnemyRound mode the streak and reset are also evaluated at the end of the
        // round, using the snapshot mode; only the total is cleared here because no rate is
        // applied.
        if (RestoreGameplay.reduceEnemyRound)
        {
            if (numRightGemAteThisRound == 0)
            {
                numRoundWithoutEaten++;
            }
            else
            {
                numRoundWithoutEaten = 0;
            }
            if (tmpisCheckAlternativeRound)
            {
                if (numRoundWithoutEaten >= 2)
                {
                    SkillInstance.UnDisplayPlayerFaceHint(_caster);

                    totalNumGemAte = 0;
                }
            }
            else
            {
                if (numRightGemAteThisRound < _resetAttackRateIfBelowThisEatGem)
                {
                    SkillInstance.UnDisplayPlayerFaceHint(_caster);

                    totalNumGemAte = 0;
                }
            }
            // After the first end of round the snapshot handler is detached, so
            // tmpisCheckAlternativeRound keeps the value taken then.
            SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
        }
 
        numRightGemAteThisRound = 0;

    }

    private void EatComboFunc(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        // Only the first numEaten entries are read, so eatenGem must hold at least that many gems.
        for (int i = 0; i < numEaten; i++)
        {
            if (eatenGem[i].element == this._element)
            {
                numRightGemAteThisRound++;
            }
        }
    }

    /// <summary>
    /// Writes two slots, total then dry-round streak; Load must read them in the same order.
    /// </summary>
    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        saveArray[saveArrayCounter] = totalNumGemAte;
        saveArrayCounter++;

        saveArray[saveArrayCounter] = numRoundWithoutEaten;
        saveArrayCounter++;
    }

    public override void Load(int[] saveArray, ref int saveArrayCounter)
    {
        totalNumGemAte = saveArray[saveArrayCounter];
        saveArrayCounter++;

        numRoundWithoutEaten = saveArray[saveArrayCounter];
        saveArrayCounter++;

        // Reapplies the ceiling clamp and face hint when a restored total is already at the
        // maximum.
        if (totalNumGemAte >= _numEatenUntilMax)
        {
            SkillInstance.DisplayPlayerFaceHint(_caster);
            totalNumGemAte = _numEatenUntilMax;
        }
    }
}
