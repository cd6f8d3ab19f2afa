/// <summary>
/// While on, cancels this monster's whole attack through its attack manager and gives every other
/// level monster that attack scaled by the ratio. The change goes through
/// PlayerData.managedAttributeChange, which receives the apply and remove delegates. Each resulting
/// entry is keyed by this skill instance so that all of them can be removed together.
/// </summary>
public class AddSelfAttackToOtherAttack_OnOff : OnOffActiveSkill
{
    private readonly float _addRatio;
    private PlayerMonsterInstance _playerMonster;
    public AddSelfAttackToOtherAttack_OnOff(float addRatio)
    {
        _addRatio = addRatio;
        onOffASGroup = OnOffActiveSkill.OnOffASGroup.AddSelfAttackToOtherAttack_OnOff;
        activeSkillType = 1;
        onIconIndex = IconIndex.ICON078;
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
        // The attack is read before the subtraction, so the amount moved is the value current when
        // the delegate runs. With attack 100 and ratio 0.5, this monster gets -100 and each other
        // monster gets +50.
        float value = _playerMonster.mData.mAttack;
        _playerMonster.mData.mAttackManager.Add(-value, this);

        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            if (Labyrinth.LevelPlayerMonster[i] != _playerMonster)
            {
                Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(value * _addRatio , this);
            }
        }
    }

    void ActivateToOffDelegate()
    {
        // Removal runs over every monster, this one included, because each Add above was keyed by
        // this instance.
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
        {
            Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
        }
    }
}
