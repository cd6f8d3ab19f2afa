/// <summary>
/// Damage dealt by team monsters of one element to enemies of the element it beats is multiplied;
/// other hits are unchanged.
/// </summary>
public class AugmentOppositeElementDamage : BetterElementAttackUPPS
{
	public AugmentOppositeElementDamage(int element, float percent) : base(element, 1f, percent)
	{
	}
}
