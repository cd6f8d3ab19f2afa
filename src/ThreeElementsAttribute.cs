/// <summary>
/// The enemy's element turns at the end of every round through water, fire and wood.
/// </summary>
public class ThreeElementsAttribute : LightDarkAttribute
{
	public ThreeElementsAttribute()
		: base(new int[] { Element.ELEMENTS.WATER, Element.ELEMENTS.FIRE, Element.ELEMENTS.WIND })
	{
	}
}
