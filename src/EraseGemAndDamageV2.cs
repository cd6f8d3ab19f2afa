/// <summary>
/// As EraseGemAndDamage, but the erased gems come back as gems of damageElement.
/// </summary>
public class EraseGemAndDamageV2 : EraseGemAndDamage
{
	public EraseGemAndDamageV2(int eraseElement, int damageElement) : base(eraseElement, damageElement)
	{
		_toElement = damageElement;
	}
}
