/// <summary>
/// At the end of each round with a move where the condition held, the chosen team members' skill
/// cooldowns run down by numRound more.
/// </summary>
public class SO_ReduceCDEachRound : PlayerMonsterSkillOutcome
{
	readonly int _numRound;

	public SO_ReduceCDEachRound(int numRound, PlayerMonsterGetType type, int[] args) : base(type, args)
	{
		_numRound = numRound;
	}

	protected override void _Activate()
	{
		Set(_caster);
		SkillInstance.beforeEndWholeRoundEvent += BeforeEndWholeRoundFunc;
	}

	protected override void _DeActivate()
	{
		SkillInstance.beforeEndWholeRoundEvent -= BeforeEndWholeRoundFunc;
	}

	void BeforeEndWholeRoundFunc()
	{
		if (!Puzzle.protectedData.haveMoved || !_isValidDelegate())
			return;
		foreach (PlayerMonsterInstance member in availablePlayerMonsterInstance)
			ReduceCD(member, _numRound);
	}

	/// <summary>
	/// Runs the monster's cooldown down by numRound, not below 0, and shows it ready at 0.
	/// </summary>
	public static void ReduceCD(PlayerMonsterInstance member, int numRound)
	{
		if (member.mData.currentActiveSkillRound == 0)
			return;
		member.mData.currentActiveSkillRound = UnityEngine.Mathf.Max(0, member.mData.currentActiveSkillRound - numRound);
		if (member.mData.currentActiveSkillRound == 0)
			member.MakeCDZeroWithEffect();
	}
}
