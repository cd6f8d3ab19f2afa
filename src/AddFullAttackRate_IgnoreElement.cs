/*
 * Passive skill that, at each player attack, multiplies the aim power of every party monster whose
 * element had a big enough single match since the previous attack. It can also set the
 * element-ignore flag on player damage. EatComboFunc records the largest match size for each
 * element index. PerformPlayerAttackFunc compares that record with Puzzle.FullAttackGemAmount for
 * each monster's element and then clears the record. When ignoreElement is true,
 * AlterToEnemyDamage00Func sets the ref ignoreElement flag for damage from a non-null attacker.
 */
using UnityEngine;

public class AddFullAttackRate_IgnoreElement : PassiveSkill2
{
    private PlayerMonsterInstance _caster;
    private float _attackRate;
    private bool _ignoreElement;
    /// <summary>
    /// Indexed by element number, with 10 slots, so an element outside 0..9 throws
    /// IndexOutOfRangeException in EatComboFunc.
    /// </summary>
    private int[] elementAte = new int[10];

    public AddFullAttackRate_IgnoreElement(float attackRate, bool ignoreElement = true)
    {
        _attackRate = attackRate;
        _ignoreElement = ignoreElement;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.eatComboEvent += EatComboFunc;
        if(_ignoreElement)
            SkillInstance.alterToEnemyDamage00Event += AlterToEnemyDamage00Func;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.eatComboEvent -= EatComboFunc;
        // Removing a delegate that was never added leaves a C# event unchanged, so this line also
        // works when ignoreElement was false.
        SkillInstance.alterToEnemyDamage00Event -= AlterToEnemyDamage00Func;
    }

    private void EatComboFunc(
        int numEaten,
        int numEatenLv2,
        int element,
        Vector3 pos,
        PuzzleGem[] eatenGem,
        ref float percent,
        ref float additonalPercentToMagnitude)
    {
        // Keeps the maximum, not the sum: fire matches of 3 and then 5 gems record 5, not 8.
        if(elementAte[element] < numEaten)
        {
            elementAte[element] = numEaten;
        }
    }

    private void PerformPlayerAttackFunc()
    {
        var useSkill = false;
        for(var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if(elementAte[Labyrinth.LevelPlayerMonster[i].mData.mElement] >=
                Puzzle.FullAttackGemAmount(Labyrinth.LevelPlayerMonster[i].mData.mElement))
            {
                // Multiplies rather than sets, so it stacks with other boosts applied to mAimPower
                // in the same attack; for example, 100 aim power at _attackRate 1.5 becomes 150.
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _attackRate;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                useSkill = true;
            }
        }
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
        // A fresh array after every attack means combos count only toward the next attack.
        elementAte = new int[10];
    }

    private void AlterToEnemyDamage00Func(PlayerMonsterInstance attacker,
        ref float damage,
        int element,
        EnemyInstance enemyInstance,
        ref bool ignoreElement,
        bool isTesting,
        int attackType)
    {
        if(attacker != null)
            ignoreElement = true;
    }
}
