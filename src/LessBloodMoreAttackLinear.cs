/*
 * On each player attack, scales team attack power by a multiplier chosen from the current HP
 * fraction, with larger multipliers at lower HP. It also shows or hides a face hint on the caster
 * whenever HP changes or the battle starts. The state shared by all of this is `PlayerData`'s HP
 * values.
 */
using UnityEngine;
using System.Collections;

public class LessBloodMoreAttackLinear : PassiveSkill2
{
    /// <summary>
    /// Percentage = 1, until HP is up to (1 / 5), then attack percentage get 2 at (1 / 2). 0.5 -> 2, 1 -> 1.
    /// </summary>
    readonly float _maxDamagePercent;
    readonly float _maxHpPercent;// e.g. 0.2
    /// <summary>
    /// When true, one segment runs from the threshold to full HP. When false, there are two
    /// segments split at half HP.
    /// </summary>
    readonly bool _isSingleCurve;

    PlayerMonsterInstance _caster;
    /// <summary>
    /// If HP is under certain level, then increase damage.
    /// </summary>
    public LessBloodMoreAttackLinear(float maxDamagePercent, float maxHpPercent = 0.2f, bool isSingleCurve = false)
    {
        _maxDamagePercent = maxDamagePercent;
        _maxHpPercent = maxHpPercent;
        _isSingleCurve = isSingleCurve;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.getAlterPlayerHPEvent += GetAlterPlayerHPFunc;
        // The initial hint check runs after a zero-second wait, when HP is read again.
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
        bool haveMultipliedDamage = false;

        // Example: 300 of 1000 HP gives 0.3.
        float hpPercentage = PlayerData.mCurrentHP / PlayerData.mMaxHP;
        float percentage = 1;
        if (!_isSingleCurve)
        {
            // At or below the threshold the flat maximum is used. For example, 0.15 with the
            // default 0.2 gets `_maxDamagePercent`.
            if (hpPercentage <= _maxHpPercent)
            {
                percentage = _maxDamagePercent;
            }
            else if (hpPercentage <= 0.5f)
            {
                // GetValue receives the endpoints (`_maxHpPercent`, `_maxDamagePercent`) and (0.5,
                // 2), together with the current fraction.
                percentage = MathLib.GetValue(_maxHpPercent, 0.5f, _maxDamagePercent, 2, hpPercentage);
            }
            else
            {
                // Above half HP the endpoints are (0.5, 2) and (1, 1), so the target at full HP is
                // 1.
                percentage = MathLib.GetValue(0.5f, 1, 2, 1, hpPercentage);
            }
        }
        else
        {
            if (hpPercentage <= _maxHpPercent)
            {
                percentage = _maxDamagePercent;
            }
            else
            {
                // Single curve: the endpoints are (`_maxHpPercent`, `_maxDamagePercent`) and (1,
                // 1).
                percentage = MathLib.GetValue(_maxHpPercent, 1, _maxDamagePercent, 1, hpPercentage);
            }
        }

        // At full HP nothing is boosted, so neither the delay nor `UsePassiveSkill` happens.
        if (PlayerData.mCurrentHP != PlayerData.mMaxHP)
        { // Player's HP is not full
            for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
                if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
                {
                    Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * percentage;
                    Labyrinth.LevelPlayerMonster[i].JumpDigital();
                    haveMultipliedDamage = true;
                }
            if (haveMultipliedDamage)
                AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
        }

        if (haveMultipliedDamage)
        {
            Labyrinth.delayPlayerAttack = true;

            _caster.UsePassiveSkill();
        }
    }

    IEnumerator EnterBattleZoneFunc()
    {
        yield return new WaitForSeconds(0);

        // The hint uses a fixed 0.2 rather than `_maxHpPercent`, and needs HP above 0.
        if (PlayerData.mCurrentHP <= PlayerData.mMaxHP * 0.2f && PlayerData.mCurrentHP > 0)
        {
            SkillInstance.DisplayPlayerFaceHint(_caster);
        }
    }
    void GetAlterPlayerHPFunc(float magnitude)
    {
        // magnitude is added to the current HP. The hint shows when that total is in (0, 20%] of
        // max HP and hides otherwise.
        if (PlayerData.mCurrentHP + magnitude <= PlayerData.mMaxHP * 0.2f && PlayerData.mCurrentHP + magnitude > 0)
        {
            SkillInstance.DisplayPlayerFaceHint(_caster);
        }
        else
        {
            SkillInstance.UnDisplayPlayerFaceHint(_caster);
        }
    }
}
