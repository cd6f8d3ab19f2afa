/// <summary>
/// When the enemy appears no team monster can use its active skill for numRound rounds.
/// </summary>
public class RemoveAllPlayerSkillEA : BlockSomeActiveSkillEA
{
	public RemoveAllPlayerSkillEA(int numRound) : base(6, numRound)
	{
	}
}
