/*
 * On each player attack, scales every monster with aim power above 0.1 by a multiplier that
 * changes linearly with RestoreGameplay.eatGemRound and is floored at _minAttack.
 */
using UnityEngine;

public class AlterAttackEachRound : PassiveSkill2
{
    private readonly float _initAttack;
    private readonly float _alterAttackEachRound;
    private readonly float _minAttack;

    private PlayerMonsterInstance _caster;

    public AlterAttackEachRound(float initAttack, float alterAttackEachRound, float minAttack)
    {
        this._initAttack = initAttack;
        this._alterAttackEachRound = alterAttackEachRound;
        this._minAttack = minAttack;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        _caster = caster;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
    }

    private void PerformPlayerAttackFunc()
    {
        // E.g. init 2 and step -0.25: round 2 gives 1.5; with a floor of 1.2, round 4 (1.0) is
        // raised to 1.2.
        float tmpAttack = _initAttack + _alterAttackEachRound * RestoreGameplay.eatGemRound;
        if (tmpAttack <= _minAttack)
        {
            // A floor of exactly 1 means the boost has run out: the handler detaches itself, this
            // attack is left unscaled, and later attacks stay unscaled unless Activate subscribes
            // it again.
            if (_minAttack == 1)
            {
                SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
                return;
            }
            else
            {
                tmpAttack = _minAttack;
            }
        }

        bool displayDigital = false;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // Monsters with aim power at or below 0.1 are skipped, so they neither scale nor
            // trigger the effects.
            if (Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower *= tmpAttack;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                displayDigital = true;
            }
        }
        if (displayDigital)
        {
            Labyrinth.delayPlayerAttack = true;
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            _caster.UsePassiveSkill();
        }
    }
}
