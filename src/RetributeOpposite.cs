/// <summary>
/// Like RetributeOne, with the element that beats the attacking enemy.
/// </summary>
public class RetributeOpposite : RetributeOne
{
	public RetributeOpposite(float multiple) : base(0, multiple)
	{
	}

	protected override void Retribute(EnemyInstance attacker, float damage)
	{
		attacker.Hurt(damage, Element.GetBetterElement(attacker.mData.mElement), _caster);
	}
}
