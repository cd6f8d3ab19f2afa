/// <summary>
/// Multiplies the attack of one race's team monsters and adds a fixed amount to their recovery.
/// </summary>
public class IncreaseAttackFixedRecoverBasedOnRace : IncreaseAbility
{
	readonly int _race;
	readonly int _addRecover;

	public IncreaseAttackFixedRecoverBasedOnRace(int race, float increaseAttackPercent, int addRecover) : base(new int[] { race }, null, increaseAttackPercent, 1f, 1f)
	{
		_race = race;
		_addRecover = addRecover;
	}

	public override void Activate(PlayerMonsterInstance caster)
	{
		base.Activate(caster);
		foreach (PlayerMonsterInstance p in SkillInstance.GetPlayerMonstersByRace(new int[] { _race }))
			p.mData.mRecoverManager.Add(_addRecover, this);
	}

	public override void DeActivate(PlayerMonsterInstance caster)
	{
		base.DeActivate(caster);
		foreach (PlayerMonsterInstance p in SkillInstance.GetPlayerMonstersByRace(new int[] { _race }))
			p.mData.mRecoverManager.Remove(this);
	}
}
