/// <summary>
/// Cleared gems of one element also count in full as heart gems, so they heal as well.
/// </summary>
public class ElementAlsoActAsHeart : Element1AlsoActAsElement2
{
	public ElementAlsoActAsHeart(int element) : base(new int[] { element }, new int[] { Element.HEART }, 1f)
	{
	}
}
