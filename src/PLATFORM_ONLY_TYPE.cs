/// <summary>
/// Where a monster can be had (the monster table's column 48): anywhere, or only for VIPs.
/// </summary>
public enum PLATFORM_ONLY_TYPE
{
	NONE,
	PLATFORM_ONLY_VIP
}
