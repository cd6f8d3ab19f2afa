/// <summary>
/// At the end of each round the enemy heals to full, so it must be killed within one round.
/// </summary>
public class FullyRecoverEachRoundEA : RecoverEachRoundEA
{
	public FullyRecoverEachRoundEA() : base(1f, true, false, 1f)
	{
	}
}
