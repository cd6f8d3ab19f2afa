/*
 * Passive skill for one race. It multiplies the recover multiplier of that race's party members
 * while active and multiplies their aim power on each player attack. Activate applies the recover
 * factor and subscribes theFunction. DeActivate divides the factor back out and unsubscribes, so
 * the same monsters must match the race at both calls.
 */
using UnityEngine;

public class IncreaseRecoverAttackOnRace : PassiveSkill2
{
    private readonly int _race;
    private readonly float _increaseAttackPercent;
    private readonly float _increaseRecoverPercent;
    private PlayerMonsterInstance _caster;

    public IncreaseRecoverAttackOnRace(int race, float increaseAttackPercent, float increaseRecoverPercent)
    {
        _increaseAttackPercent = increaseAttackPercent;
        _increaseRecoverPercent = increaseRecoverPercent;
        _race = race;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                // Multiplies the shared multiplier, so several skills stack: 1.0 × 1.2 × 1.5 =
                // 1.8.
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
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                // Dividing by the same factor reverses only this skill's share: 1.8 / 1.5 = 1.2.
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier /= _increaseRecoverPercent;
            }
        }
        SkillInstance.performPlayerAttackEvent -= theFunction;
    }

    private void theFunction()
    {
        var useSkill = false;
        for (var j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
        {
            // Aim power above 0.1 marks a monster as attacking; only those of the race are scaled,
            // for example 150 × 1.5 = 225.
            if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f && Labyrinth.LevelPlayerMonster[j].mData.IsRace(_race))
            {
                Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * _increaseAttackPercent;
                Labyrinth.LevelPlayerMonster[j].JumpDigital();
                useSkill = true;
            }
        }
        // Sound, attack delay and UsePassiveSkill run once per attack when at least one monster
        // was boosted.
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
