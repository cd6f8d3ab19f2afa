/// <summary>
/// This enemy can be damaged only while the player's HP is below the given share of its maximum.
/// </summary>
public class CanOnlyDamageIfBelowHP : BossRuleEA
{
	readonly float _hpShare;

	public CanOnlyDamageIfBelowHP(float hpShare)
	{
		_hpShare = hpShare;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return PlayerData.mCurrentHP < PlayerData.mMaxHP * _hpShare;
	}
}
