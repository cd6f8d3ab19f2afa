/// <summary>
/// A way to refill stamina: type is the id the purchase flow matches, diamond its price.
/// </summary>
public class RecoverStaminaInfo
{
	public int type, diamond;
}
