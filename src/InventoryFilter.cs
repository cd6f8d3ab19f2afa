/// <summary>The inventory filter the player picked: an element and a race, -1 for any.</summary>
public static class InventoryFilter
{
	public static int element = -1;
	public static int race = -1;

	/// <summary>Leaving a view clears the filter; clearSelection also forgets the picked values.</summary>
	public static void Clear(bool clearSelection)
	{
		if (!clearSelection) return;
		element = -1;
		race = -1;
	}
}
