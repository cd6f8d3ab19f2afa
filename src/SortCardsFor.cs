/// <summary>
/// Lists card sorting contexts, with NONE as the default zero value.
/// </summary>
public enum SortCardsFor
{
	NONE,
	INVENTORY,
	SET_TEAM,
	SET_HELPER,
	SELL,
	LEVEL_UP,
	GALLERY
}
