public class NotDropElementASStatus : DropHeartToDropOtherASStatus
{
	public NotDropElementASStatus(int numOfTurn, int id, PlayerMonsterInstance playerMonsterInstance) : base(numOfTurn, id, playerMonsterInstance)
	{
		saveTag = 25;
	}

	public NotDropElementASStatus(int[] saveArray, ref int saveArrayCounter) : base(saveArray, ref saveArrayCounter)
	{
		saveTag = 25;
	}

	/// <summary>
	/// A table holding nothing but the element is left as it is.
	/// </summary>
	protected override int[] ChangeDropChance(int[] dropChance)
	{
		int[] result = ArrayLib.RemoveAll(dropChance, element);
		return result.Length > 0 ? result : dropChance;
	}
}
