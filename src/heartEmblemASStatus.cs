/// <summary>
/// heartEmblemV2ASStatus with no outcome, saved under its own type number.
/// </summary>
public class heartEmblemASStatus : heartEmblemV2ASStatus
{
	public heartEmblemASStatus(float maxMultiplier, int id, PlayerMonsterInstance playerMonsterInstance) : base(maxMultiplier, id, null, playerMonsterInstance)
	{
	}

	/// <summary>
	/// Reads the layout heartEmblemV2ASStatus writes: id, caster, multiplier in hundredths.
	/// </summary>
	public heartEmblemASStatus(int[] saveArray, ref int saveArrayCounter)
		: this(saveArray[saveArrayCounter + 2] / 100f, saveArray[saveArrayCounter], Labyrinth.LevelPlayerMonster[saveArray[saveArrayCounter + 1]])
	{
		saveArrayCounter += 3;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		int start = saveArrayCounter;
		base.Save(saveArray, ref saveArrayCounter);
		saveArray[start] = 35;
	}
}
