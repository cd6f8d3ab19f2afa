/*
 * Passive skill for one element. It multiplies the recover multiplier of matching party monsters
 * while active and multiplies their aim power on each player attack. A monster matches only when
 * its mElement equals the given element exactly. Activate and DeActivate must run in pairs,
 * because the undo is a division by the same factor.
 */
using UnityEngine;

public class IncreaseRecoverAttackOnElement : PassiveSkill2
{
    private readonly int _element;
    private readonly float _increaseAttackPercent;
    private readonly float _increaseRecoverPercent;
    private PlayerMonsterInstance _caster;

    public IncreaseRecoverAttackOnElement(int element, float increaseAttackPercent, float increaseRecoverPercent)
    {
        _increaseAttackPercent = increaseAttackPercent;
        _increaseRecoverPercent = increaseRecoverPercent;
        _element = element;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.mElement == _element)
            {
                // A plain multiply on the shared multiplier, so it stacks with other skills: 1.0 ×
                // 1.3 = 1.3.
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier = Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier * _increaseRecoverPercent;
            }
        }
        SkillInstance.performPlayerAttackEvent += theFunction;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.mElement == _element)
            {
                // Division reverses the Activate multiply: 1.3 / 1.3 = 1.0 when no other skill
                // changed it in between.
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier = Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier / _increaseRecoverPercent;
            }
        }
        SkillInstance.performPlayerAttackEvent -= theFunction;
    }

    private void theFunction()
    {
        var useSkill = false;
        for (var j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
        {
            // Aim power above 0.1 marks a monster as attacking this turn; only attacking monsters
            // of the element are scaled.
            if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f && Labyrinth.LevelPlayerMonster[j].mData.mElement == _element)
            {
                Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * _increaseAttackPercent;
                Labyrinth.LevelPlayerMonster[j].JumpDigital();
                useSkill = true;
            }
        }
        // Feedback and UsePassiveSkill fire once per attack, not once per monster.
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
