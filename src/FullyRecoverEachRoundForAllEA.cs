/// <summary>
/// At the end of each round every enemy of the zone heals to full while this one lives.
/// </summary>
public class FullyRecoverEachRoundForAllEA : RecoverEachRoundEA
{
	public FullyRecoverEachRoundForAllEA() : base(1f, true, true, 1f)
	{
	}
}
