/// <summary>
/// Only hits of the element that beats this enemy's element damage it.
/// </summary>
public class CanDamageWithOppositeElementOnly : BossRuleEA
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return Element.IsBetterThan(element, _enemyInstance.mData.mElement);
	}
}
