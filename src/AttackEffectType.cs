/// <summary>
/// Its only value, None, is also the enum's default value.
/// </summary>
public enum AttackEffectType
{
	None
}
