/// <summary>
/// While on, cancels this monster's recover through its recover manager and gives every other level
/// monster that recover scaled by the ratio. The change is registered with
/// PlayerData.managedAttributeChange as an apply and remove delegate pair. Each entry is keyed by
/// this skill instance so that switching off can strip them all.
/// </summary>
public class AddSelfRecoverToOtherRecover_OnOff : OnOffActiveSkill
{
    private readonly float _addRatio;
    private PlayerMonsterInstance _playerMonster;
    public AddSelfRecoverToOtherRecover_OnOff(float addRatio)
    {
        _addRatio = addRatio;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.AddSelfRecoverToOtherRecover_OnOff;
        activeSkillType = 1;
        onIconIndex = IconIndex.ICON162;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster)
    {
        _playerMonster = playerMonster;

        PlayerData.managedAttributeChange.Activate(ActivateToOnDelegate, ActivateToOffDelegate, 1, this);
    }

    protected override void ActivateToOff()
    {
        PlayerData.managedAttributeChange.DeActivate(this);
    }

    void ActivateToOnDelegate()
    {
        float value = _playerMonster.mData.mRecover;
        // Adding the negative of the current recover cancels it. With recover 40 and ratio 0.25,
        // this monster gets -40 and each other monster gets +10.
        _playerMonster.mData.mRecoverManager.Add(-_playerMonster.mData.mRecover, this);

        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i] != _playerMonster)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Add(value * _addRatio, this);
            }
        }
    }

    void ActivateToOffDelegate()
    {
        // Every monster is cleared, this one included, since each of the Adds above used this
        // instance as key.
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Remove(this);
        }
    }
}
