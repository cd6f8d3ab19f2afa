/// <summary>
/// While the enemy lives the player burns for damage at the end of each round; with growing the
/// burn adds damage every round. counter holds the rounds burnt.
/// </summary>
public class CombustionEA : BossRuleEA
{
	readonly float _damage;
	readonly bool _growing;

	public CombustionEA(float damage, bool growing)
	{
		_damage = damage;
		_growing = growing;
	}

	protected override void Round()
	{
		if (PlayerData.mCurrentHP <= 0)
			return;
		counter++;
		HurtPlayer(_growing ? _damage * counter : _damage, false);
	}
}
