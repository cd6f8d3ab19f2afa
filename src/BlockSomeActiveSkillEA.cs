/// <summary>
/// When the enemy appears numMonster team monsters, picked at random, cannot use their active
/// skills for numRound rounds. counter holds the rounds left times 64 plus the picked slots as
/// bits.
/// </summary>
public class BlockSomeActiveSkillEA : BlockActiveSkillEA
{
	public BlockSomeActiveSkillEA(int numMonster, int numRound) : base(0, 0)
	{
		if (!RestoreGameplay.useNewEnemy)
			return;
		int[] slots = RandLib.Shuffle(new int[] { 0, 1, 2, 3, 4, 5 }, 6, UnityEngine.Mathf.Min(numMonster, 6), 5);
		counter = numRound * 64;
		for (int i = 0; i < slots.Length; i++)
			counter |= 1 << slots[i];
	}

	protected override bool Locks(int index, PlayerMonsterData monster)
	{
		return counter >= 64 && (counter & (1 << index)) != 0;
	}

	protected override void Round()
	{
		if (counter >= 64)
			counter -= 64;
		Refresh();
	}

	public override void Load(int[] saveArray)
	{
		base.Load(saveArray);
		Refresh();
	}
}
