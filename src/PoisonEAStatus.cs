/// <summary>
/// A boss's poison on the team: it loses damagePerRound HP at the end of each round with a move.
/// It keeps its own settings, so it needs no skill to be restored.
/// </summary>
public class PoisonEAStatus : PlayerStatus
{
	readonly float _damagePerRound;
	SkillOutcome poison;

	public PoisonEAStatus(float damagePerRound, int numOfTurn)
	{
		_damagePerRound = damagePerRound;
		turnLeft = numOfTurn;
	}

	public PoisonEAStatus(int[] saveArray, ref int saveArrayCounter) : this(saveArray[saveArrayCounter + 1], saveArray[saveArrayCounter])
	{
		saveArrayCounter += 2;
	}

	public override void Activate()
	{
		iconIndex = IconIndex.ICON001;
		grouping = 212;
		poison = new SO_PlayerDamageTakenPerRound(_damagePerRound / PlayerData.mMaxHP);
		poison.Activate(null, null);
	}

	public override void DeActivate()
	{
		poison.DeActivate();
	}

	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 12;
		saveArray[saveArrayCounter++] = turnLeft;
		saveArray[saveArrayCounter++] = (int)_damagePerRound;
	}
}
