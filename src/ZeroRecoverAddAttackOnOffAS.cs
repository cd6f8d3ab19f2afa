/// <summary>
/// While on, registers a pair of delegates with the shared managed attribute change, with argument
/// 2. The on delegate records each monster's current recover, adds its negative to the recover
/// manager and adds recover times the percent to the attack manager, both tagged with this
/// instance. The off delegate removes everything tagged with this instance.
/// </summary>
public class ZeroRecoverAddAttackOnOffAS : OnOffActiveSkill {
    float _increaseAttackPercent;
    public ZeroRecoverAddAttackOnOffAS(float increaseAttackPercent) {
        _increaseAttackPercent = increaseAttackPercent;
        onIconIndex = IconIndex.ICON078;
        activeSkillType = 1;
        onOffASGroup = OnOffASGroup.ZeroRecoverAddAttackOnOffAS;
    }

    protected override void ActivateToOn(PlayerMonsterInstance playerMonster) {
        PlayerData.managedAttributeChange.Activate(ActivateToOnDelegate, ActivateToOffDelegate, 2, this);
    }

    protected override void ActivateToOff() {
        PlayerData.managedAttributeChange.DeActivate(this);
    }

    float[] addedValue;
    private void ActivateToOnDelegate() {
        addedValue = new float[Labyrinth.LevelPlayerMonster.Count];
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            // E.g. recover 200 with a percent of 0.5 adds -200 to recover and +100 to attack.
            addedValue[i] = Labyrinth.LevelPlayerMonster[i].mData.mRecover;
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Add(-Labyrinth.LevelPlayerMonster[i].mData.mRecover, this);
            Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Add(addedValue[i] * _increaseAttackPercent, this);
        }
    }

    private void ActivateToOffDelegate() {
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++) {
            Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Remove(this);
            Labyrinth.LevelPlayerMonster[i].mData.mAttackManager.Remove(this);
        }
    }
}
