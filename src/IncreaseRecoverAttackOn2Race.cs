/*
 * Passive skill covering monsters of either of two races, using one factor for both recover and
 * attack. Activate multiplies each matching monster's recover multiplier directly, and DeActivate
 * divides by the same factor with the same race test. While subscribed, theFunction multiplies aim
 * power on each player attack.
 */
using UnityEngine;

public class IncreaseRecoverAttackOn2Race : PassiveSkill2
{
    private readonly int _race;
    private readonly int _race2;
    private readonly float _increasePercent;
    private PlayerMonsterInstance _caster;

    public IncreaseRecoverAttackOn2Race(int race, int race2, float increasePercent)
    {
        _increasePercent = increasePercent;
        _race = race;
        _race2 = race2;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // With ||, a monster that belongs to both races matches once and is multiplied once,
            // not twice.
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race) || Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race2))
            {
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier = Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier * _increasePercent;
            }
        }
        SkillInstance.performPlayerAttackEvent += theFunction;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race) || Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race2))
            {
                // Division undoes the Activate multiply: 1.2 × 1.5 = 1.8, then 1.8 / 1.5 = 1.2, as
                // long as the race test matches the same monsters.
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier = Labyrinth.LevelPlayerMonster[i].mData.mRecoverMultiplier / _increasePercent;
            }
        }
        SkillInstance.performPlayerAttackEvent -= theFunction;
    }

    private void theFunction()
    {
        var useSkill = false;
        for (var j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
        {
            // Aim power at or below 0.1 marks a monster as not attacking; it is skipped even if
            // its race matches.
            if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f)
            {
                if (Labyrinth.LevelPlayerMonster[j].mData.IsRace(_race) || Labyrinth.LevelPlayerMonster[j].mData.IsRace(_race2))
                {
                    Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * _increasePercent;
                    Labyrinth.LevelPlayerMonster[j].JumpDigital();
                    useSkill = true;
                }
            }
        }
        // Sound, attack delay and UsePassiveSkill run once per attack when any monster was
        // boosted.
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
