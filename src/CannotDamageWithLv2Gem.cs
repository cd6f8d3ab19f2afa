/// <summary>
/// Gem attacks backed by erased level-two gems deal at most 1. With anyElement, a level-two gem of
/// any element erased this round cuts every gem attack.
/// </summary>
public class CannotDamageWithLv2Gem : BossRuleEA
{
	readonly bool _anyElement;

	public CannotDamageWithLv2Gem(bool anyElement)
	{
		_anyElement = anyElement;
	}

	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		if (!IsNormalAttack(attackType))
			return true;
		if (!_anyElement)
			return eatenLv2[element] == 0;
		return System.Array.TrueForAll(eatenLv2, n => n == 0);
	}
}
