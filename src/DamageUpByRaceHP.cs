/// <summary>
/// Multiplies the attack of one race's team monsters while the team's HP is at or above hpRatio of
/// its maximum.
/// </summary>
public class DamageUpByRaceHP : IncreaseAttack
{
	readonly int _race;
	readonly float _hpRatio;

	public DamageUpByRaceHP(int race, float hpRatio, float percent) : base(percent)
	{
		_race = race;
		_hpRatio = hpRatio;
	}

	protected override void PerformPlayerAttackFunc()
	{
		if (PlayerData.mCurrentHP >= PlayerData.mMaxHP * _hpRatio)
			SkillInstance.MultiplyPlayerRaceDamageBeforeAttack(_percent, _caster, _race);
	}
}
