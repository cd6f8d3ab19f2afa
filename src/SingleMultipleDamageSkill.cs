/// <summary>
/// Hits one enemy numOfHits times with the caster's attack times the multiplier, in the given
/// element (0 hits without element).
/// </summary>
public class SingleMultipleDamageSkill : SingleEnemyDamageSkill
{
	public SingleMultipleDamageSkill(int element, int numOfHits, float damage) : base(damage, true, true)
	{
		_element = element;
		_numOfHits = numOfHits;
	}
}
