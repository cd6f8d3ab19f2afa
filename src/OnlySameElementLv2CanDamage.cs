/// <summary>
/// Only gem attacks of this enemy's own element, backed by erased level-two gems, damage it.
/// </summary>
public class OnlySameElementLv2CanDamage : OnlyLv2CanDamage
{
	public OnlySameElementLv2CanDamage() : base(false)
	{
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return base.CanDamage(attacker, element, attackType) && (!IsNormalAttack(attackType) || element == _enemyInstance.mData.mElement);
	}
}
