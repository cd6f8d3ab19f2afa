/*
 * Gives every monster with aim power above 0.1 a multiplier that starts at _maxAttackRate and
 * drops by _reduceRate for each _reduceRateEveryNMove gems moved, as counted by an SV_NumMoveGem
 * value created in Activate and released in DeActivate.
 */
using UnityEngine;

public class MoveGemMinusAttack_PS : PassiveSkill2
{
    private readonly float _maxAttackRate;
    private readonly float _reduceRate;
    private readonly int _reduceRateEveryNMove;

    private PlayerMonsterInstance _caster;
    private SkillValue sv_NumMoveGem;

    public MoveGemMinusAttack_PS(float maxAttackRate, float reduceRate, int reduceRateEveyNMove)
    {
        this._maxAttackRate = maxAttackRate;
        this._reduceRate = reduceRate;
        this._reduceRateEveryNMove = reduceRateEveyNMove;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        _caster = caster;
        // DeActivate calls into the counter created here, so it must follow Activate.
        sv_NumMoveGem = new SV_NumMoveGem();
        sv_NumMoveGem.Activate();
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        sv_NumMoveGem.DeActivate();
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
    }

    private void PerformPlayerAttackFunc()
    {
        // E.g. max 2 and a reduction of 0.1 every 5 moves: after 10 moves, 2 - 10 / 5 * 0.1 = 1.8.
        float tmpAttack = _maxAttackRate - sv_NumMoveGem.GetValue() / _reduceRateEveryNMove *_reduceRate;
        // Once the multiplier falls to 1 or below the skill stops boosting, with no sound or
        // UsePassiveSkill.
        if (tmpAttack <= 1)
        {
            return;
        }
        bool displayDigital = false;
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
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
