/*
 * Passive skill for one race. Once per group, it adds flat attack through mAttackManager to each
 * monster of that race. On every player attack, it multiplies the aim power of those monsters that
 * are attacking. The flat bonus is either the given amount for each monster or that amount times
 * the number of members of the race.
 */
using UnityEngine;

public class IncreaseConstantAttackByTypeAndAttackOnRace : PassiveSkill2
{
    private readonly int _race;
    private readonly float _increasePercent;
    private readonly int _IncreaseConstantAttackByType;
    private readonly bool _fixedIncreaseBaseOnRaceNum;
    private PlayerMonsterInstance _caster;

    public IncreaseConstantAttackByTypeAndAttackOnRace(int race, float increasePercent, int IncreaseConstantAttackByType, GroupId groupId, bool fixedIncreaseBaseOnRaceNum = true)
    {
        _increasePercent = increasePercent;
        _IncreaseConstantAttackByType = IncreaseConstantAttackByType;
        _race = race;
        this.groupId = groupId;
        _fixedIncreaseBaseOnRaceNum = fixedIncreaseBaseOnRaceNum;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        // The flat bonus is added only when NotHaveThisGroupID(true) is true; the attack
        // subscription below is made either way.
        if (NotHaveThisGroupID(true))
        {
            if(_fixedIncreaseBaseOnRaceNum)
            {
                // Sum over race members: 3 monsters of the race at 20 each give count 60, and each
                // of the three then gets 60.
                var count = 0;
                for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
                {
                    if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
                    {
                        count += _IncreaseConstantAttackByType;
                    }
                }
                for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
                {
                    if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
                    {
                        // Passing this as owner ties the added attack to this skill inside the
                        // manager.
                        Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(count, this);
                    }
                }
            }
            else
            {
                for (var i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
                {
                    if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
                    {
                        Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(_IncreaseConstantAttackByType, this);
                    }
                }
            }
        }
        _caster = caster;
        SkillInstance.performPlayerAttackEvent += theFunction;
    }

    private void theFunction()
    {
        var useSkill = false;
        for (var j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
        {
            // Aim power at or below 0.1 is treated as not attacking, so those monsters don't jump
            // and don't trigger the skill.
            if (Labyrinth.LevelPlayerMonster[j].mData.mAimPower > 0.1f && Labyrinth.LevelPlayerMonster[j].mData.IsRace(_race))
            {
                Labyrinth.LevelPlayerMonster[j].mData.mAimPower = Labyrinth.LevelPlayerMonster[j].mData.mAimPower * _increasePercent;
                Labyrinth.LevelPlayerMonster[j].JumpDigital();
                useSkill = true;
            }
        }
        // Sound, attack delay and UsePassiveSkill run once per attack, however many monsters were
        // boosted.
        if (useSkill)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
