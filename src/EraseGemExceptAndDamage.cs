/// <summary>
/// Erases every gem not of the element and hits every enemy in that element once per gem erased.
/// </summary>
public class EraseGemExceptAndDamage : EraseGemAndDamage
{
	public EraseGemExceptAndDamage(int element) : base(element, element)
	{
	}

	protected override bool IsChanged(PuzzleGem gem)
	{
		return gem.element != _damageElement;
	}
}
