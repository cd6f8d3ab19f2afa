/// <summary>
/// Hits the first enemy still in the fight with the caster's attack times the multiplier.
/// </summary>
public class SingleEnemyDamageSkill : AreaDamageSkill
{
	public SingleEnemyDamageSkill(float damage, bool considerDefence, bool useElement) : base(damage, considerDefence)
	{
		_ignoreElement = !useElement;
		_singleTarget = true;
	}
}
