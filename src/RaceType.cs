/// <summary>
/// Race ids as stored on cards (Monster.RacialType).
/// </summary>
public enum RaceType
{
	Dragon = Monster.RacialType.DRAGON,
	God = Monster.RacialType.GOD,
	Devil = Monster.RacialType.DEVIL
}
