/// <summary>
/// Orders for ManagedActivation: FIRST runs before every numbered order.
/// </summary>
public enum EnumManagedAttributeOrder
{
	FIRST = int.MinValue
}
