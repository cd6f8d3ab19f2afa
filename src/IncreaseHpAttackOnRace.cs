/*
 * Passive skill for one race that multiplies the HP of its party members while active and
 * multiplies their aim power on each player attack. Activate registers the HP factor under this
 * skill in mHPMultiplierManager and subscribes theFunction. DeActivate removes both, so race
 * membership must be the same then as at activation.
 */
using UnityEngine;

public class IncreaseHpAttackOnRace : PassiveSkill2
{
    private readonly int _race;
    private readonly float _increaseAttackPercent;
    private readonly float _increaseHPPercent;
    private PlayerMonsterInstance _caster;
    private float _increasedRecover;

    public IncreaseHpAttackOnRace(int race, float increaseAttackPercent, float increaseHPPercent)
    {
        _increaseAttackPercent = increaseAttackPercent;
        _increaseHPPercent = increaseHPPercent;
        _race = race;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                // Registered with this as owner, so Remove(this) in DeActivate drops only this
                // skill's factor.
                Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplierManager.Multiply(_increaseHPPercent, this);
            }
        }

        SkillInstance.performPlayerAttackEvent += theFunction;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                Labyrinth.LevelPlayerMonster[i].mData.mHPMultiplierManager.Remove(this);
            }
        }
        SkillInstance.performPlayerAttackEvent -= theFunction;
    }

    private void theFunction()
    {
        var useSkill = false;
        for (var j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
        {
            // Only monsters already attacking, with aim power above 0.1, are scaled: 200 at factor
            // 2 becomes 400.
            if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f && Labyrinth.LevelPlayerMonster[j].mData.IsRace(_race))
            {
                Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * _increaseAttackPercent;
                Labyrinth.LevelPlayerMonster[j].JumpDigital();
                useSkill = true;
            }
        }
        // Feedback and UsePassiveSkill happen once per attack, not once per boosted monster.
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
