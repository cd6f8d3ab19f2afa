/// <summary>
/// Hits every enemy in the given element, then heals the team by a share of its maximum HP.
/// </summary>
public class AreaDamageAndHealSkill : AreaDamageSkill
{
	readonly float _healPercent;

	public AreaDamageAndHealSkill(int element, float damage, float healPercent, bool considerDefence) : base(damage, considerDefence)
	{
		_element = element;
		_healPercent = healPercent;
	}

	public override void Activate(PlayerMonsterInstance playerMonster)
	{
		base.Activate(playerMonster);
		AddBlood.Heal(PlayerData.mMaxHP * _healPercent);
	}
}
