/// <summary>
/// As CanDamageWithOppositeElementOnly; with gemAttackOnly, skill hits are not judged.
/// </summary>
public class CanDamageWithOppositeElementOnlyV2 : CanDamageWithOppositeElementOnly
{
	readonly bool _gemAttackOnly;

	public CanDamageWithOppositeElementOnlyV2(bool gemAttackOnly)
	{
		_gemAttackOnly = gemAttackOnly;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return (_gemAttackOnly && !IsNormalAttack(attackType)) || base.CanDamage(attacker, element, attackType);
	}
}
