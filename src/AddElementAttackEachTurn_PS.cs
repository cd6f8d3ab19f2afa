/*
 * On each player attack, grows a multiplier by a fixed step while gems of one element were erased
 * that round and drops it back to 1 otherwise, then scales the aim power of monsters of that
 * element by it. The multiplier persists between attacks in currentAttackRate, which Save and Load
 * store as an int in hundredths.
 */
using UnityEngine;

public class AddElementAttackEachTurn_PS : PassiveSkill2
{
    private PlayerMonsterInstance _caster;
    private readonly float _maxAttackRate;
    private readonly float _attackRateIncreasedPerRound;

    private readonly int _element;

    private float currentAttackRate;

    public AddElementAttackEachTurn_PS(int element, float maxAttackRate, float attackRateIncreasedPerRound)
    {
        this._element = element;
        this._maxAttackRate = maxAttackRate;
        this._attackRateIncreasedPerRound = attackRateIncreasedPerRound;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        _caster = caster;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        this.currentAttackRate = 1;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
    }

    private void PerformPlayerAttackFunc()
    {
        bool displayDigital = false;

        if (Puzzle.haveErasedEachRound[_element])
        {
            // E.g. step 0.2 and max 1.5: consecutive erasing rounds give 1.2, 1.4, then 1.5 (1.6
            // clamped); one round without erasing returns it to 1.
            currentAttackRate += _attackRateIncreasedPerRound;
            if (currentAttackRate >= _maxAttackRate)
            {
                currentAttackRate = _maxAttackRate;
            }
        }
        else
        {
            currentAttackRate = 1;
        }

        if (currentAttackRate > 1)
        {
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
            {
                // Only monsters of the skill's element with aim power above 0.1 are scaled.
                if (Labyrinth.LevelPlayerMonster[i].mData.mElement == _element
                    && Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
                {
                    Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= currentAttackRate;
                    Labyrinth.LevelPlayerMonster[i].JumpDigital();
                    displayDigital = true;
                }
            }
            // Sound, attack delay and UsePassiveSkill only fire when at least one monster was
            // boosted.
            if (displayDigital)
            {
                Labyrinth.delayPlayerAttack = true;
                AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
                _caster.UsePassiveSkill();
            }
        }
    }

    public override void Save(int[] saveArray, ref int saveArrayCounter)
    {
        // The cast truncates, so only two decimal places survive a save and load.
        saveArray[saveArrayCounter] = (int)(currentAttackRate * 100);
        saveArrayCounter++;
    }

    public override void Load(int[] saveArray, ref int saveArrayCounter)
    {
        currentAttackRate = (float)saveArray[saveArrayCounter] / 100;
        saveArrayCounter++;
    }
}
