/// <summary>
/// This enemy can be damaged only while the player is not at full HP.
/// </summary>
public class CanOnlyBeAttackedWhenPlayerNotFullHP : CanOnlyDamageIfBelowHP
{
	public CanOnlyBeAttackedWhenPlayerNotFullHP() : base(1f)
	{
	}
}
