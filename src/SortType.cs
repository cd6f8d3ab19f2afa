/// <summary>The orders of a card list; stored as numbers in Game.RuntimeData.SortingType.</summary>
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
