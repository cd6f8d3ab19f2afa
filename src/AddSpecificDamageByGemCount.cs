/*
 * Multiplies the aim power of each monster whose element was erased this round by gemCount times
 * _eachGemUp. EffectForEffectGem adds each combo's eaten gem count to gemCount, and Reset sets the
 * count to 10 at the end of every whole round, so each round's count starts from 10.
 */
using UnityEngine;

public class AddSpecificDamageByGemCount : PassiveSkill2
{
    private int _element;
    private float _damagePercent;
    private readonly float _eachGemUp;
    private int gemCount;
    private PlayerMonsterInstance _caster;

    public AddSpecificDamageByGemCount(float eachGemUp)
    {
        _eachGemUp = eachGemUp;
        this.groupId = PassiveSkill2.GroupId.AddSpecificDamageByGemCount;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        _caster = caster;
        SkillInstance.eatComboEvent += EffectForEffectGem;
        SkillInstance.endWholeRoundEvent += Reset;
    }

    private void EffectForEffectGem(int numEaten, int numEatenLv2, int element, Vector3 pos, PuzzleGem[] eatenGem, ref float percent, ref float additonalPercentToMagnitude)
    {
        // Counts all eaten gems regardless of their element.
        gemCount += numEaten;
    }

    private void Reset()
    {
        gemCount = 10;
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.eatComboEvent -= EffectForEffectGem;
        SkillInstance.endWholeRoundEvent -= Reset;
    }

    private void PerformPlayerAttackFunc()
    {
        bool displayDigital = false;

        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            // There is no aim power threshold here; the only test is whether the monster's element
            // was erased this round.
            if (Puzzle.haveErasedEachRound[Labyrinth.LevelPlayerMonster[i].mData.mElement])
            {
                // The multiplier is gemCount * _eachGemUp, not 1 plus it; e.g. 10 + 4 eaten with
                // 0.1 per gem gives 14 * 0.1 = 1.4.
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * gemCount * _eachGemUp;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                displayDigital = true;
            }
        }
        if (displayDigital)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);
            Labyrinth.delayPlayerAttack = true;
            _caster.UsePassiveSkill();
        }
    }
}
