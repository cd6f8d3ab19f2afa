/// <summary>
/// Hits every enemy for a fixed amount, whatever the caster's attack.
/// </summary>
public class AllEnemyAbsoluteDamageSkill : AreaDamageSkill
{
	public AllEnemyAbsoluteDamageSkill(float damage, bool considerDefence, bool useElement) : base(damage, considerDefence)
	{
		_ignoreElement = !useElement;
	}

	protected override float GetDamage(PlayerMonsterInstance caster)
	{
		return _damage;
	}
}
