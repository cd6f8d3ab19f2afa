/// <summary>
/// A monster only some players can have (monster table column 48); 0, the default, is a monster for
/// everyone.
/// </summary>
public enum PLATFORM_ONLY_TYPE
{
	PLATFORM_ONLY_VIP = 1,
}
