/// <summary>
/// Doubles the element's share of the drop table while it lasts. It keeps its own settings, so it
/// needs no skill to be restored.
/// </summary>
public class GoodLuckDropASStatus : DropHeartToDropOtherASStatus
{
	public GoodLuckDropASStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray[saveArrayCounter++], -1, null)
	{
		element = saveArray[saveArrayCounter++];
		grouping = 226;
	}

	protected override int[] ChangeDropChance(int[] dropChance)
	{
		return Doubled(dropChance, element);
	}

	/// <summary>
	/// The table with one more entry of the element for each it already has.
	/// </summary>
	public static int[] Doubled(int[] dropChance, int element)
	{
		int[] result = dropChance;
		for (int i = 0; i < dropChance.Length; i++)
			if (dropChance[i] == element)
				result = ArrayLib.Add(result, element);
		return result;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 26;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = element;
	}
}
