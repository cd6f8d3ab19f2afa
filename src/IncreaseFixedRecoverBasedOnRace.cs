/// <summary>
/// 回血就有比较大回复
/// </summary>
public class IncreaseFixedRecoverBasedOnRace : PassiveSkill2
{
    /// <summary>
    /// Race id tested with IsRace; only level monsters of this race get the recovery bonus.
    /// </summary>
    private readonly int _race;
    private readonly int _increaseValue;

    public IncreaseFixedRecoverBasedOnRace(int race, int increaseValue)
    {
        this._increaseValue = increaseValue;
        this._race = race;
    }

    public override void Activate(PlayerMonsterInstance caster)
    {
        // Adds the fixed bonus once to each matching monster currently in the level list, passing
        // this skill as the owner of the entry.
        for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; ++i)
            if (Labyrinth.LevelPlayerMonster[i].mData.IsRace(_race))
            {
                Labyrinth.LevelPlayerMonster[i].mData.mRecoverManager.Add(_increaseValue, this);
            }
    }
    public override void DeActivate(PlayerMonsterInstance caster)
    {
    }
}
