/// <summary>The orders a card list can be sorted in.</summary>
public enum SortType
{
	RARITY,
	NEW_GET,
	FAVOUR,
	ATTRIBUTE,
	HP,
	ATTACK,
	RECOVER,
}
