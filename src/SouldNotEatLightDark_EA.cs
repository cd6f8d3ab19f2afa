/// <summary>
/// Erasing light or dark gems in a round leaves every gem attack of that round at 1.
/// </summary>
public class SouldNotEatLightDark_EA : BossRuleEA
{
	protected override bool CanDamage(PlayerMonsterInstance attacker, int element, int attackType)
	{
		return !IsNormalAttack(attackType) || eatenGems[Element.ELEMENTS.LIGHT] + eatenGems[Element.ELEMENTS.DARK] == 0;
	}
}
