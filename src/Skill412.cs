using UnityEngine;

/// <summary>
/// The boost only applies if every element in _element is present in the team and enough distinct
/// erased slots were counted this round; only monsters of a listed element are boosted.
/// </summary>
public class Skill412 : PassiveSkill2
{
    /// <summary>
    /// 釣魚超人。
    /// This can make attacking element multiplied to a percentage.
    /// Need to have enough element in team.
    /// Need to eat enough elemental heart.
    /// </summary>
    int[] _element;
    float _damagePercent;

    PlayerMonsterInstance _caster;

    int _mustEatenNum;
    /// <summary>
    /// Whether heart is consider one element.
    /// When false, the heart element is not counted when erasing.
    /// </summary>
    bool _countHeartForMustEatenNum;

    public Skill412(int[] element, float damagePercent, int mustEatenNum, bool countHeartForMustEatenNum = true)
    {
        _element = element;
        _damagePercent = damagePercent;

        _mustEatenNum = mustEatenNum;
        _countHeartForMustEatenNum = countHeartForMustEatenNum;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        _caster = caster;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
    }
    void PerformPlayerAttackFunc()
    {
        if (!HaveEnoughValidElement())
            return;

        bool haveMultipliedDamage = false;
        // A monster whose element is not listed, or whose aim power is 0.1 or less, is left
        // unchanged.
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            bool sameAsOneElement = false;
            for (int j = 0; j < _element.Length; j++)
            {
                if (_element[j] == Labyrinth.LevelPlayerMonster[i].mData.mElement)
                {
                    sameAsOneElement = true;
                    break;
                }
            }

            if (sameAsOneElement && Labyrinth.LevelPlayerMonster[i].mData.mAimPower > 0.1f)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAimPower = Labyrinth.LevelPlayerMonster[i].mData.mAimPower * _damagePercent;
                Labyrinth.LevelPlayerMonster[i].JumpDigital();
                haveMultipliedDamage = true;
            }
        }
        // Sound, attack delay and skill use only happen when at least one monster was boosted.
        if (haveMultipliedDamage)
        {
            AudioController.sfx.Play(Sound1.instance.skill_multiplyDamage);

            Labyrinth.delayPlayerAttack = true;

            _caster.UsePassiveSkill();
        }
    }
    /// <summary>
    /// Each listed element needs at least one team member of that element; an empty _element passes
    /// this part.
    /// </summary>
    bool HaveEnoughValidElement()
    { // each element
        bool[] eachElementChecker = new bool[_element.Length];
        for (int i = 0; i < _element.Length; i++)
            for (int j = 0; j < Labyrinth.LevelPlayerMonster.Count; j++)
            {
                if (_element[i] == Labyrinth.LevelPlayerMonster[j].mData.mElement)
                {
                    eachElementChecker[i] = true;
                }
                else
                { // do nothing if element is different from required element
                }
            }

        for (int i = 0; i < eachElementChecker.Length; i++)
            if (eachElementChecker[i] == false)
                return false;

        // Means all elements have been satisfied
        // Now count erased num.
        int eatenHeartNum = 0;
        // This counts erased slots, not tiles, and index 0 is never counted. For example, erasing
        // slots 1, 3 and 6 gives 3, or 2 when heart slot 6 is excluded.
        if (_countHeartForMustEatenNum)
            for (int i = 1; i < Puzzle.haveActualErasedEachRound.Length; i++)
            {
                if (Puzzle.haveActualErasedEachRound[i])
                    eatenHeartNum++;
            }
        else
            for (int i = 1; i < Puzzle.haveActualErasedEachRound.Length; i++)
            {
                if (Puzzle.haveActualErasedEachRound[i] && i != 6)
                    eatenHeartNum++;
            }

        if (eatenHeartNum < _mustEatenNum)
            return false;

        // All completed.
        return true;
    }
}
