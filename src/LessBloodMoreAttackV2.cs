/*
 * Applies a flat attack multiplier to the whole team when the HP fraction is below a threshold. A
 * face hint on the caster tracks the same condition at battle start and on every HP change.
 */
using UnityEngine;
using System.Collections;

public class LessBloodMoreAttackV2 : PassiveSkill2
{
    /// <summary>
    /// If HP is under certain level, then increase damage.
    /// </summary>
    float _maxDamagePercent;
    float _belowThisHP;

    PlayerMonsterInstance _caster;
    public LessBloodMoreAttackV2(float maxDamagePercent, float belowThisHP)
    {
        _maxDamagePercent = maxDamagePercent;
        _belowThisHP = belowThisHP;
    }
    public override void Activate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.getAlterPlayerHPEvent += GetAlterPlayerHPFunc;
        CoroutineControl.instance.StartCoroutine(EnterBattleZoneFunc());

        _caster = caster;
    }
    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.getAlterPlayerHPEvent -= GetAlterPlayerHPFunc;
    }
    void PerformPlayerAttackFunc()
    {
        float playerHPPercentage = PlayerData.mCurrentHP / PlayerData.mMaxHP;
        // The comparison is strict. With a threshold of 0.3, 250/1000 = 0.25 proceeds, while
        // exactly 0.3 returns.
        if (playerHPPercentage >= _belowThisHP)
            return;

        bool haveMultipliedDamage = false;
        // Full HP never boosts, even if `_belowThisHP` exceeds 1.
        if (PlayerData.mCurrentHP != PlayerData.mMaxHP)
        { // Player's HP is not full
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
                if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
                {
                    Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * _maxDamagePercent;
                    Labyrinth.LevelPlayerMonster[i].JumpDigital();
                    haveMultipliedDamage = true;
                }
            if (haveMultipliedDamage)
                AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
        }

        // The delay and `UsePassiveSkill` require at least one monster with power above 0.1.
        if (haveMultipliedDamage)
        {
            Labyrinth.delayPlayerAttack = true;

            _caster.UsePassiveSkill();
        }
    }
    IEnumerator EnterBattleZoneFunc()
    {
        yield return new WaitForSeconds(0);

        // Strict less-than, matching the attack check. Zero HP shows no hint.
        if (PlayerData.mCurrentHP < PlayerData.mMaxHP * _belowThisHP && PlayerData.mCurrentHP > 0)
        {
            SkillInstance.DisplayPlayerFaceHint(_caster);
        }
    }
    void GetAlterPlayerHPFunc(float magnitude)
    {
        // The HP after the change is current plus magnitude. The hint is hidden whenever that
        // total falls outside (0, threshold).
        if (PlayerData.mCurrentHP + magnitude < PlayerData.mMaxHP * _belowThisHP && PlayerData.mCurrentHP + magnitude > 0)
        {
            SkillInstance.DisplayPlayerFaceHint(_caster);
        }
        else
        {
            SkillInstance.UnDisplayPlayerFaceHint(_caster);
        }
    }
}
