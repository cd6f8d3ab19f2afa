/// <summary>
/// GodFinger whose move, if it reaches numCombo combos, multiplies the attack of the element's
/// monsters (the whole team for -1) by attackRate.
/// </summary>
public class GodFingerAttackUpByCombo : GodFinger
{
	public GodFingerAttackUpByCombo(float moveTime, int numCombo, float attackRate, int element)
		: base(moveTime, false,
		       new SO_IncreaseAbility(element < 0 ? PlayerMonsterGetType.WHOLE_TEAM : PlayerMonsterGetType.BASE_ON_ELEMENT, new int[] { element }, attackRate, 1f, 1f),
		       new SC_NumComboRangeAte(numCombo, int.MaxValue, false))
	{
	}
}
