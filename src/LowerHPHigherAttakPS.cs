/*
 * Passive skill that, on each player attack event, scales monsters' attack power by how much
 * player HP is missing, then plays a sound and marks the skill used.
 */
using UnityEngine;

public class LowerHPHigherAttakPS : PassiveSkill2
{
    PlayerMonsterInstance _caster;
    private readonly float _maxIncreasePercentMinusOne;

    public LowerHPHigherAttakPS(float maxIncreasePercent)
    {
        // Stored minus one so that no missing HP gives a multiplier of exactly 1.
        _maxIncreasePercentMinusOne = maxIncreasePercent - 1;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent += theFunction;
        _caster = caster;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= theFunction;
    }

    private void theFunction()
    {
        bool isJump = false;
        // Runs only when at least one HP is missing.
        if (PlayerData.mCurrentHP <= PlayerData.mMaxHP - 1)
        {
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; ++i)
            {
                if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
                {
                    // If the missing-HP ratio is 0.6 and maxIncreasePercent is 2, power is
                    // multiplied by 1×0.6+1 = 1.6.
                    Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= _maxIncreasePercentMinusOne * ((PlayerData.mMaxHP - PlayerData.mCurrentHP) / PlayerData.mMaxHP) + 1f;
                    Labyrinth.LevelPlayerMonster[i].JumpDigital();

                    isJump = true;
                }
            }
            // Sound, attack delay and skill use happen once per event, however many monsters were
            // boosted.
            if (isJump)
            {
                AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
                Labyrinth.delayPlayerAttack = true;
                _caster.UsePassiveSkill();
            }
        }
    }
}
