/// <summary>
/// Hits every enemy numOfHits times with the caster's attack, in the given element.
/// </summary>
public class MultipleDamageSkill : AreaDamageSkill
{
	public MultipleDamageSkill(int element, int numOfHits) : base(1f, true)
	{
		_element = element;
		_numOfHits = numOfHits;
	}
}
