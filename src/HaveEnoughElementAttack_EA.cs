/// <summary>
/// Gem attacks damage this enemy only in a round that erased at least numElement different
/// elements.
/// </summary>
public class HaveEnoughElementAttack_EA : EatSomeElementGemCanAttack
{
	public HaveEnoughElementAttack_EA(int numElement)
		: base(new int[] { 1, 2, 3, 4, 5, 6 }, new int[0], numElement, 0, 0f)
	{
	}
}
