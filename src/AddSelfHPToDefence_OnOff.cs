/*
 * Trades the owner's HP for team defence while switched on. Switching on zeroes the owner's HP
 * multiplier and adds defence based on the HP it had. Switching off removes both entries keyed by
 * this skill and recomputes max HP.
 */
using UnityEngine;

public class AddSelfHPToDefence_OnOff : OnOffActiveSkill
{
    private readonly float _addRatio;
    private PlayerMonsterInstance _playerMonster;

    public AddSelfHPToDefence_OnOff(float addRatio)
    {
        _addRatio = addRatio;
        onOffASGroup = OnOffASGroup.AddSelfAttackToDefence_OnOff;
        activeSkillType = 1;
        onIconIndex = IconIndex.ICON078;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        _playerMonster = playerMonster;
		// This is read before the multiplier is zeroed. For example, HP 1000 with multiplier 1.5
		// gives 1500, and a ratio of 0.2 adds 300 defence.
		float originalHP = playerMonster.mData.mHP * playerMonster.mData.mHPMultiplier;
		playerMonster.mData.mHPMultiplierManager.Multiply(0f, this);
        PlayerData.ReInitMaxHP();
		PlayerData.playerDenfenceManager.Add(originalHP * _addRatio, this);
        Labyrinth.instance.ApplyEffectToPlayer(0f);
        Labyrinth.CalculateDisplayKiller();
    }

    protected override void ActivateToOff()
    {
        _playerMonster.mData.mHPMultiplierManager.Remove(this);
        PlayerData.playerDenfenceManager.Remove (this);
        PlayerData.ReInitMaxHP();
        Labyrinth.instance.ApplyEffectToPlayer(0f);
        Labyrinth.CalculateDisplayKiller();
    }
}
