/// <summary>
/// For its rounds the team cannot heal, except by forced heals.
/// </summary>
public class CannotRecoverStatus : PlayerStatus
{
	public CannotRecoverStatus(int numOfTurn)
	{
		turnLeft = numOfTurn;
	}

	/// <summary>
	/// Reads back only the round count; Save writes the tag 37 in front of it.
	/// </summary>
	public CannotRecoverStatus(int[] saveArray, ref int saveArrayCounter) : this(saveArray[saveArrayCounter++])
	{
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON012;
		grouping = 237;
		// Activate and DeActivate must come in pairs, because the shared block counter and the
		// handler added here are taken off there.
		Labyrinth.blockHealCounter++;
		SkillInstance.alterPlayerHPEvent += AlterPlayerHPFunc;
	}

	public override void DeActivate()
	{
		Labyrinth.blockHealCounter--;
		SkillInstance.alterPlayerHPEvent -= AlterPlayerHPFunc;
	}

	void AlterPlayerHPFunc(ref float magnitude, bool forceHeal)
	{
		// Only increases are zeroed, and only when not forced: +50 becomes 0, while -50 passes
		// unchanged.
		if (!forceHeal && magnitude > 0)
			magnitude = 0;
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 37;
		saveArray[saveArrayCounter++] = turnLeft;
	}
}
