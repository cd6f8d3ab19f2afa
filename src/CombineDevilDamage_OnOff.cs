/*
 * Skill that, while on, pools attack into this monster from monsters of a given race and from
 * monsters whose element is 4. Each of those other monsters loses part of its attack, and this
 * monster's attack becomes their combined share plus its own. It also tracks whether this
 * monster's element was eaten during the round; if it was not, the player's attack is delayed and
 * any aim power above 0.1 is cleared. The eat-gem handler sets that round flag, the end of each
 * whole round clears it, and an optional outcome pair is switched on and off together with the
 * skill.
 */
using UnityEngine;

public class CombineDevilDamage_OnOff : OnOffActiveSkill
{
    /// <summary>
    /// Set by GetGemFunc when this monster's element is eaten and cleared by EndWholeRoundFunc;
    /// PerformPlayerAttackFunc reads it.
    /// </summary>
    private bool haveEatenGoodElementThisRound;
    private int goodElement;

    private PlayerMonsterInstance _playerMonsterInstance;

    private float _addedAttackRateForLight;
    private float _addedAttackRateForDevil;

    private int _race;

    public SkillOutcomePair _skillOutcomePair;

    public CombineDevilDamage_OnOff(int race, float minionAttackRateForDevil, float minionAttackRateForLight, SkillOutcomePair skillOutcomePair = null)
    {
        _race = race;
        onIconIndex = IconIndex.ICON118;
        activeSkillType = 1;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.CombineDevilDamge_OnOff;
        onIconIndex = IconIndex.ICON204;

        // The arguments are the share a contributing monster keeps, so the stored rate is the
        // share moved away: a keep rate of 0.3 stores 0.7.
        _addedAttackRateForDevil = 1 - minionAttackRateForDevil;
        _addedAttackRateForLight = 1 - minionAttackRateForLight;
        _skillOutcomePair = skillOutcomePair;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        _playerMonsterInstance = playerMonster;

        PlayerData.managedAttributeChange.Activate(ActivateAttackDelegate, DeActivateAttackDelegate, -11, this);

        // The element is captured once at activation, so later changes to this monster's element
        // do not change which gems count.
        goodElement = _playerMonsterInstance.mData.mElement;

        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        SkillInstance.eatGemEvent += GetGemFunc;

        if (_skillOutcomePair != null)
        {
            _skillOutcomePair.Activate(_playerMonsterInstance);
        }
    }

    protected override void ActivateToOff()
    {

        PlayerData.managedAttributeChange.DeActivate(this);

        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.eatGemEvent -= GetGemFunc;

        if (_skillOutcomePair != null)
        {
            _skillOutcomePair.DeActivate(_playerMonsterInstance);
        }
    }

    private void GetGemFunc(int magnitude, int numOfLv2, int element, Vector3 eatPos,bool fullCharge, ref float percent, ref float additionalPercentToMagnitude, int originalElement)
    {
        if (element == goodElement)
        {
            haveEatenGoodElementThisRound = true;
        }
    }

    private void ActivateAttackDelegate()
    {

        float attackTotal = 0;
        float[] addedValue = new float[Labyrinth.LevelPlayerMonster.Count];
        // Race is checked before element, so a monster matching both uses the devil rate, and
        // monsters matching neither contribute nothing.
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                if (Labyrinth.LevelPlayerMonster[i] == _playerMonsterInstance)
                {
                    // This monster adds its full attack to the total, while other monsters add
                    // only the share moved away from them.
                    attackTotal+= Labyrinth.LevelPlayerMonster[i].mData.mAttack;
                }
                else
                {
                    attackTotal += Labyrinth.LevelPlayerMonster[i].mData.mAttack * _addedAttackRateForDevil;
                }

                // A loss is written for this monster too, but its slot is overwritten after the
                // loop.
                addedValue[i] = -Labyrinth.LevelPlayerMonster[i].mData.mAttack * _addedAttackRateForDevil;
            }
            else if (Labyrinth.LevelPlayerMonster[i].mData.mElement == 4)
            {
                if (Labyrinth.LevelPlayerMonster[i] == _playerMonsterInstance)
                {
                    attackTotal += Labyrinth.LevelPlayerMonster[i].mData.mAttack;
                }
                else
                {
                    attackTotal += Labyrinth.LevelPlayerMonster[i].mData.mAttack * _addedAttackRateForLight;
                }

                addedValue[i] = -Labyrinth.LevelPlayerMonster[i].mData.mAttack * _addedAttackRateForLight;
            }
        }

        // Worked example: own attack 100 and one other race member with 200 at devil rate 0.7 give
        // a total of 100 + 140 = 240, so this monster gets +140 and the other gets -140. If this
        // monster matches neither condition, its own attack is not in the total, and its attack
        // ends up equal to the others' share. This line depends on arrayIndex matching the
        // monster's position in LevelPlayerMonster.
        addedValue[_playerMonsterInstance.arrayIndex] = attackTotal - _playerMonsterInstance.mData.mAttack;

        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(addedValue[i], this);
        }
    }

    private void DeActivateAttackDelegate()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
        }
    }

    void PerformPlayerAttackFunc()
    {
        if (haveEatenGoodElementThisRound == false)
        {
            // Aim power is zeroed only when it is above 0.1, and JumpDigital is called only in
            // that case.
            if (_playerMonsterInstance.mData.mAimPower > 0.1f)
            {
                _playerMonsterInstance.mData.mAimPower = 0;
                _playerMonsterInstance.JumpDigital();
            }


            // Whenever this monster's element was not eaten this round, the player attack is
            // delayed, regardless of aim power.
            Labyrinth.delayPlayerAttack = true;
        }
    }

    void EndWholeRoundFunc()
    {
        haveEatenGoodElementThisRound = false;
    }
}
