/*
 * Pools the attack of the team's monsters of one race into the owning monster while switched on.
 * It also holds back the player's attack in any round where no gem of the owner's element was
 * eaten. Switching on registers the attack add/remove pair with PlayerData.managedAttributeChange
 * at the FIRST order and subscribes three SkillInstance events; switching off undoes each
 * registration, keyed by this skill. The eat-gem handler sets a per-round flag, the attack handler
 * reads it, and the end-of-round handler clears it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombineDragonDamage_OnOff : OnOffActiveSkill
{
    private bool haveEatenGoodElementThisRound;

    private int goodElement;

    private PlayerMonsterInstance _playerMonsterInstance;

    private readonly float _minionAttackRate;

    private readonly float _addedAttackRateToTarget;

    private readonly int _race;

    private readonly bool _isAddAllDamage;

    public SkillOutcomePair _skillOutcomePair;

    public CombineDragonDamage_OnOff(int race, float minionAttackRate, bool isAddAllDamage = true, float addedAttackRateToTarget = -1, SkillOutcomePair skillOutcomePair = null)
    {
        _race = race;
        onIconIndex = IconIndex.ICON118;
        activeSkillType = 1;
        // A race other than Dragon, God or Devil leaves the group unset and the icon at ICON118.
        if (_race == (int)RaceType.Dragon)
        {
            onOffASGroup = OnOffASGroup.CombineDragonDamage_OnOff;
            onIconIndex = IconIndex.ICON118;
        }
        else if (_race == (int)RaceType.God)
        {
            onOffASGroup = OnOffASGroup.CombineGodDamge_OnOff;
            onIconIndex = IconIndex.ICON167;
        }
        else if (_race == (int)RaceType.Devil)
        {
            onOffASGroup = OnOffASGroup.CombineDevilDamge_OnOff;
            onIconIndex = IconIndex.ICON167;
        }
        _minionAttackRate = minionAttackRate;
        // A negative value, as with the default -1, derives the rate as 1 minus the minion rate,
        // so 0.7 gives 0.3.
        if (addedAttackRateToTarget < 0)
        {
            _addedAttackRateToTarget = 1 - _minionAttackRate;
        }
        else
        {
            _addedAttackRateToTarget = addedAttackRateToTarget;
        }
        _isAddAllDamage = isAddAllDamage;
        _skillOutcomePair = skillOutcomePair;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        _playerMonsterInstance = playerMonster;

        PlayerData.managedAttributeChange.Activate(ActivateAttackDelegate, DeActivateAttackDelegate, (int)EnumManagedAttributeOrder.FIRST, this);
        // The owner's element is captured once at switch-on and is not refreshed while the skill
        // is on.
        goodElement = _playerMonsterInstance.mData.mElement;
        SkillInstance.performPlayerAttackEvent += PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent += EndWholeRoundFunc;
        SkillInstance.eatGemEvent += GetGemFunc;

        if(_skillOutcomePair != null) _skillOutcomePair.Activate(_playerMonsterInstance);
    }

    protected override void ActivateToOff()
    {
        PlayerData.managedAttributeChange.DeActivate(this);
        SkillInstance.performPlayerAttackEvent -= PerformPlayerAttackFunc;
        SkillInstance.endWholeRoundEvent -= EndWholeRoundFunc;
        SkillInstance.eatGemEvent -= GetGemFunc;

        if (_skillOutcomePair != null) _skillOutcomePair.DeActivate(_playerMonsterInstance);
    }

    private void GetGemFunc(int magnitude, int numOfLv2, int element, Vector3 eatPos, bool fullCharge,
                            ref float percent, ref float additionalPercentToMagnitude, int originalElement)
    {
        if (element == goodElement)
        {
            haveEatenGoodElementThisRound = true;
        }
    }

    private void ActivateAttackDelegate()
    {
        float collectDamage = 0;
        // Holds one modifier per list slot; monsters of other races keep 0.
        var modifyAttack = new float[Labyrinth.LevelPlayerMonster.Count];
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                if (_isAddAllDamage)
                {
                    collectDamage += Labyrinth.LevelPlayerMonster[i].mData.mAttack;
                }
                else
                {
                    if (Labyrinth.LevelPlayerMonster[i] == _playerMonsterInstance)
                    {
                        collectDamage += Labyrinth.LevelPlayerMonster[i].mData.mAttack;
                    }
                    else
                    {
                        collectDamage += Labyrinth.LevelPlayerMonster[i].mData.mAttack * _addedAttackRateToTarget;
                    }
                }
				// Each matching monster, including the owner for now, loses this share of its
				// attack.
				modifyAttack [i] = -Labyrinth.LevelPlayerMonster [i].mData.mAttack * _addedAttackRateToTarget;
            }
        }
		// Overwrites the owner's slot so its attack becomes collectDamage, which assumes
		// arrayIndex matches the list position. With rate 0.3, owner 100 and one other dragon at
		// 200: without add-all, collect is 100 + 60 = 160, the other drops to 140 and the owner
		// rises to 160. With add-all, collect is 300.
		modifyAttack [_playerMonsterInstance.arrayIndex] = collectDamage - _playerMonsterInstance.mData.mAttack;

		for(int i=0; i<Labyrinth.LevelPlayerMonster.Count; i++){
			// Every monster gets an entry, even a zero one, so the remove loop clears the same
			// set.
			Labyrinth.LevelPlayerMonster [i].mData.mAttackManager.Add (modifyAttack [i], this);
        }
    }

    private void DeActivateAttackDelegate()
    {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster [i].mData.mAttackManager.Remove (this);
        }
    }

    private void PerformPlayerAttackFunc()
    {
        // Without a good-element gem this round, the attack is delayed and any aim power above 0.1
        // is cleared, with JumpDigital called on the owner.
        if (!haveEatenGoodElementThisRound)
        {
            if (_playerMonsterInstance.mData.mAimPower > 0.1f)
            {
                _playerMonsterInstance.mData.mAimPower = 0;
                _playerMonsterInstance.JumpDigital();
            }
            Labyrinth.delayPlayerAttack = true;
        }
    }

    private void EndWholeRoundFunc()
    {
        haveEatenGoodElementThisRound = false;
    }
}
