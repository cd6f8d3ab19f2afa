/// <summary>
/// Heals the team by the recover of its monsters of one race, once for each monster of that race.
/// Two dragons of recover 300 and 500 heal 1600.
/// </summary>
public class AddBloodByRace : AddBlood
{
	readonly int _race;

	public AddBloodByRace(int race) : base(1f, false)
	{
		_race = race;
	}

	protected override float GetHeal(PlayerMonsterInstance caster)
	{
		PlayerMonsterInstance[] members = SkillInstance.GetPlayerMonstersByRace(new int[] { _race });
		float recover = 0;
		for (int i = 0; i < members.Length; i++)
			recover += members[i].mData.mRecover;
		return recover * members.Length;
	}
}
