/// <summary>
/// Hits one enemy for a fixed amount, whatever the caster's attack.
/// </summary>
public class SingleEnemyAbsoluteDamageSkill : SingleEnemyDamageSkill
{
	public SingleEnemyAbsoluteDamageSkill(float damage, bool considerDefence, bool useElement) : base(damage, considerDefence, useElement)
	{
	}

	protected override float GetDamage(PlayerMonsterInstance caster)
	{
		return _damage;
	}
}
