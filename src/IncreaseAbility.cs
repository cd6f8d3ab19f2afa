/*
 * Passive skill that boosts party monsters matching any listed element or race. Activate
 * multiplies each matching monster's HP, through mHPMultiplierManager under this skill, and its
 * recover multiplier. It also records their party indexes and subscribes theFunction. On each
 * attack, theFunction asks SkillInstance.MultiplyPlayerDamageBeforeAttack to scale damage for
 * those indexes. DeActivate applies the same matching rule to undo HP and recover, so the party
 * must match the same way at both times for the undo to line up.
 */
using UnityEngine;
using System.Collections.Generic;

public class IncreaseAbility : PassiveSkill2
{
    private int[] _race;
    private int[] _element;
    private int[] monsterID;
    private readonly float _increaseAttackPercent;
    private readonly float _increaseHPPercent;
    private readonly float _increaseRecoverPercent;
    private float _addedHP;
    private PlayerMonsterInstance _caster;

    /// <summary>
    /// A factor of 1 means no change, and the helpers below skip factors that are exactly 1.
    /// </summary>
    public IncreaseAbility(int[] race, int[] element, float increaseAttackPercent, float increaseHPPercent = 1, float increaseRecoverPercent =1 )
    {
        _increaseAttackPercent = increaseAttackPercent;
        _increaseHPPercent = increaseHPPercent;
        _increaseRecoverPercent = increaseRecoverPercent;
        // Null arrays become empty ones, so the loops can read Length without null checks.
        _race = new int[0];
        _element = new int[0];
        if(race != null)
        {
            _race = race;
        }
        if(element != null)
        {
            _element = element;
        }
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        var list = new List<int>();
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            var elementMonster = Labyrinth.LevelPlayerMonster[i].mData.mElement;
            // Stops a monster that matched by element from also matching by race, so a monster
            // that fits both lists is boosted once: HP ×1.2 rather than ×1.44.
            var checkElement = false;
            if (_element.Length > 0)
            {
                for (int j = 0; j < _element.Length; j++)
                {
                    if (elementMonster == _element[j] && checkElement == false)
                    {
                        IncreaseHpRecover(i);
                        list.Add(i);
                        checkElement = true;
                        break;
                    }
                }
            }
            if (_race.Length > 0)
            {
                for (int k = 0; k < _race.Length; k++)
                {
                    if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race[k]) && checkElement == false)
                    {
                        IncreaseHpRecover(i);
                        list.Add(i);
                        checkElement = true;
                        break;
                    }
                }
            }
        }
        // Holds party indexes, so it stays correct only while the order of LevelPlayerMonster is
        // unchanged.
        monsterID = list.ToArray();
        SkillInstance.performPlayerAttackEvent += theFunction;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= theFunction;
        // Uses the same element-first, race-second rule as Activate, so each monster is undone
        // exactly as many times as it was boosted.
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            var elementMonster = Labyrinth.LevelPlayerMonster[i].mData.mElement;
            var checkElement = false;
            if (_element.Length > 0)
            {
                for (int j = 0; j < _element.Length; j++)
                {
                    if (elementMonster == _element[j] && checkElement == false)
                    {
                        DecreaseHpRecover(i);
                        checkElement = true;
                        break;
                    }
                }
            }
            if (_race.Length > 0)
            {
                for (int k = 0; k < _race.Length; k++)
                {
                    if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race[k]) && checkElement == false)
                    {
                        DecreaseHpRecover(i);
                        checkElement = true;
                        break;
                    }
                }
            }
        }
    }

    private void IncreaseHpRecover(int i)
    {
        if (_increaseHPPercent != 1f)
        {
            // Passing this as owner lets Remove(this) in DecreaseHpRecover take back exactly this
            // skill's factor.
            Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplierManager.Multiply(_increaseHPPercent, this);
        }
        if (_increaseRecoverPercent != 1f)
        {
            // A plain multiply that DecreaseHpRecover undoes by division: 1.0 × 1.5 = 1.5, then
            // 1.5 / 1.5 = 1.0.
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier *= _increaseRecoverPercent;
        }
    }

    private void DecreaseHpRecover(int i)
    {
        if (_increaseHPPercent != 1f)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplierManager.Remove(this);
        }
        if (_increaseRecoverPercent != 1f)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier /= _increaseRecoverPercent;
        }
    }

    private void IncreaseAttack(int i, ref bool useSkill)
    {
        if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * _increaseAttackPercent;
            Labyrinth.LevelPlayerMonster[i].JumpDigital();
            useSkill = true;
        }
    }

    private void theFunction()
    {
        var useSkill = false;
        if (_increaseAttackPercent != 1f)
        {
            // Damage scaling for the recorded indexes is delegated to SkillInstance and is skipped
            // when the factor is 1.
            SkillInstance.MultiplyPlayerDamageBeforeAttack(_increaseAttackPercent, monsterID, _caster);
        }
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
